/*
 * Fills one scroller row with a guild's rank, name, member count against the limit from settings,
 * trophies, shortened description and emblem. It also stores the guild and controller, so a later
 * click can report that guild's Id to the controller. Populate must therefore run before
 * GuildSearchCellClicked.
 */
using UnityEngine;
using EnhancedUI.EnhancedScroller;

public class GuildSearchCell : EnhancedScrollerCellView
{
		public GuildSearchCellReference reference;
		private IGuildsListController controller;
		private GuildData guild;

		public void Populate (GuildData guild, GuildSettings settings, int index, IGuildsListController controller)
		{
				cellIdentifier = index.ToString ();
				this.controller = controller;
				this.guild = guild;

				// Ranks are one-based, so data index 0 shows 1.
				reference.guildRank.text = (index + 1) + string.Empty;

				reference.guildName.text = guild.Name;

				reference.membersCount.text = guild.MembersCount + "/" + settings.MembersMaxLimit;

				reference.trophies.text = guild.Trophies.ToString ();

				string tempDescText = string.Empty;

				// A 10-character description is shown whole, while an 11-character one shows its
				// first 9 characters plus an ellipsis.
				if (guild.Desc.Length > 10) {

						tempDescText = guild.Desc.Substring (0, 9) + "...";

				} else {
						tempDescText = guild.Desc;
				}

				reference.description.text = tempDescText;

				// All three medal icons are hidden first, so none stays on from earlier data.
				reference.rankIcon1.gameObject.SetActive (false);

				reference.rankIcon2.gameObject.SetActive (false);

				reference.rankIcon3.gameObject.SetActive (false);


				// Only the exact TopGuildsController type qualifies, so a subclass of it shows no
				// medals.
				if (controller.GetType () == typeof(TopGuildsController)) {
						if (index == 0) {
								//first rank
								reference.rankIcon1.gameObject.SetActive (true);
						} else if (index == 1) {
								//second rank
								reference.rankIcon2.gameObject.SetActive (true);

						} else if (index == 2) {
								//third rank
								reference.rankIcon3.gameObject.SetActive (true);

						}
			
				}

				GuildUtils.SetEmblem (reference.emblemOuter, reference.emblemInner, reference.emblem, guild.EmblemId);
		}

		public void GuildSearchCellClicked ()
		{
				controller.GuildCellClicked (guild.Id);
		}
}
