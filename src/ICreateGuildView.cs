/// <summary>
/// The create or edit guild form, as its controller reads it.
/// </summary>
public interface ICreateGuildView
{
	void Init();
	string GetName();
	string GetDescription();
	GuildConstants.GuildType GetGuildType();
	int GetEmblemId();
	int GetRequiredTrophies();
}
