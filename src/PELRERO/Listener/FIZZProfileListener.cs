/*
 * Callbacks for profile changes: whole-profile updates, batches of fetched profiles, and separate
 * nick, mood and avatar updates.
 */
using System.Collections.Generic;

namespace PELRERO.Listener
{
    public interface FIZZProfileListener
    {
        void OnUpdateProfile(FIZZUserProfile profile);

        void OnProfilesFetched(List<FIZZUserProfile> profiles);

        void OnProfileNickUpdate(string nick);

        void OnProfileMoodUpdate(string mood);

        void OnProfileAvatarUpdate(FIZZAvatarInfo avatar);
    }
}
