/*
 * Fills the create popup's form. With a guild on the profile, it loads that guild's values and
 * shows the Update button; otherwise it loads defaults and the creation cost and shows Create. Its
 * getters hand the name, description, emblem, trophy threshold and type to GuildCreateController
 * when a request is sent. Init must run before any getter, since the pickers fill their lists
 * there.
 */
using ObvaTix;
using UnityEngine;
using UnityEngine.UI;

public class GuildCreateView : MonoBehaviour , ICreateGuildView
{
	public GuildCreateReferences references = null;
	public GuildCreateEmblem emblem = null;
	public GuildCreateTrophies trophies = null;
	public GuildCreateType guildType = null;

    private GuildSettings settings;

    public void Init()
	{
        settings = GuildController.GetGuildSettings();
        GuildData guild = UserProfile.GetUserProfile().Guild;
        if (guild != null)
        {            
            emblem.Init(guild.EmblemId);            
            trophies.Init(guild.RequiredTrophies);            
            guildType.Init((int)guild.GuildType);
            
            references.clanType.text = guild.GuildType.ToString();
            // Each Text label sits under its InputField, so the field is found on the parent; both
            // are set so the shown text and the edited value agree.
            var input = references.guildName.transform.parent.GetComponent<InputField>();
            var value = guild.Name;
            references.guildName.text = value;
            input.text = value;

            input = references.description.transform.parent.GetComponent<InputField>();
            value = guild.Desc;
            references.description.text = value;
            input.text = value;

            references.title.text = LocalizationManager.Instance.GetString("updateGuild");
            
            references.CreateBtn.SetActive(false);
            references.UpdateBtn.SetActive(true);
        }
        else
        {
            emblem.Init(0);            
            trophies.Init(0);
            
            guildType.Init((int)(GuildConstants.GuildType.Open));
            
            references.title.text = LocalizationManager.Instance.GetString("create");

            references.clanType.text = "Open";
            references.guildName.text = string.Empty;
            references.description.text = string.Empty;
            // Only create mode writes the cost; update mode leaves the cost text as it was.
            references.cost.text = settings.CreationCost.ToString();
            references.CreateBtn.SetActive(true);
            references.UpdateBtn.SetActive(false);
        }

        // The limits apply in both modes; the name cap is NameLengthMax, the same bound the
        // controller checks after trimming.
        var inputField = references.guildName.transform.parent.GetComponent<InputField>();
        inputField.characterLimit = settings.NameLengthMax;

        inputField = references.description.transform.parent.GetComponent<InputField>();
        inputField.characterLimit = settings.DescLength;
    }

    public void ResetNameField()
    {
        references.guildName.text = string.Empty;
        references.guildName.transform.parent.GetComponent<InputField>().text = string.Empty;
    }

    /// <summary>
    /// Reads the child Text, not InputField.text, so it returns what the label currently shows.
    /// </summary>
    public string GetName()
    {
        return references.guildName.text;            
    }

    public void SetName(string value)
    {
        references.guildName.text = value;
        references.guildName.transform.parent.GetComponent<InputField>().text = value;
    }

    public string GetDescription()
    {
        return references.description.text;
    }

    public void SetDescription(string value)
    {
        references.description.text = value;
        references.description.transform.parent.GetComponent<InputField>().text = value;
    }

    public int GetRequiredTrophies()
    {
        return trophies.GetRequiredTrophies();
    }

    public int GetEmblemId()
	{
		return emblem.CurrentEmblem();
	}

    public GuildConstants.GuildType GetGuildType()
    {
        return guildType.GetSelectedType();
    }

}
