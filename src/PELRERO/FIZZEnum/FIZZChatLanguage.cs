/*
 * Chat languages with implicit values, numbered in declaration order from ChatLanguageArabic = 0
 * through ChatLanguageUnknown = 52, the last of 53 members. Because the numbering depends on
 * position, inserting or reordering a member changes the integer of every member after it. Any
 * value kept or exchanged as an integer would then change meaning.
 */
namespace PELRERO.FIZZEnum
{
    public enum FIZZChatLanguage
    {
        /// <summary>
        /// Being 0, Arabic is also the default value of an unset field, not ChatLanguageUnknown.
        /// </summary>
        ChatLanguageArabic,
        ChatLanguageBosnianLatin,
        ChatLanguageBulgarian,
        ChatLanguageCatalan,
        ChatLanguageChineseSimplified,
        ChatLanguageChineseTraditional,
        ChatLanguageCroatian,
        ChatLanguageCzech,
        ChatLanguageDanish,
        ChatLanguageDutch,
        ChatLanguageEnglish,
        ChatLanguageEstonian,
        ChatLanguageFinnish,
        ChatLanguageFrench,
        ChatLanguageGerman,
        ChatLanguageGreek,
        ChatLanguageHaitianCreole,
        ChatLanguageHebrew,
        ChatLanguageHindi,
        ChatLanguageHmongDaw,
        ChatLanguageHungarian,
        ChatLanguageIndonesian,
        ChatLanguageItalian,
        ChatLanguageJapanese,
        ChatLanguageKiswahili,
        ChatLanguageKlingon,
        ChatLanguageKlingon_pIqaD,
        ChatLanguageKorean,
        ChatLanguageLatvian,
        ChatLanguageLithuanian,
        ChatLanguageMalay,
        ChatLanguageMaltese,
        ChatLanguageNorwegian,
        ChatLanguagePersian,
        ChatLanguagePolish,
        ChatLanguagePortuguese,
        /// <summary>
        /// ToString returns this name with its accented letter, which C# identifiers allow.
        /// </summary>
        ChatLanguageQuerétaro_Otomi,
        ChatLanguageRomanian,
        ChatLanguageRussian,
        ChatLanguageSerbian_Cyrillic,
        ChatLanguageSerbian_Latin,
        ChatLanguageSlovak,
        ChatLanguageSlovenian,
        ChatLanguageSpanish,
        ChatLanguageSwedish,
        ChatLanguageThai,
        ChatLanguageTurkish,
        ChatLanguageUkrainian,
        ChatLanguageUrdu,
        ChatLanguageVietnamese,
        ChatLanguageWelsh,
        ChatLanguageYucatecMaya,
        ChatLanguageUnknown
    }
}
