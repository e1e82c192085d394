/*
 * Gender values: Other = 0 (the default), Male = 1, Female = 2.
 */
namespace PELRERO.FIZZEnum
{
    public enum FIZZUserGender
    {
        UserGenderOther = 0,
        UserGenderMale,
        UserGenderFemale
    }
}
