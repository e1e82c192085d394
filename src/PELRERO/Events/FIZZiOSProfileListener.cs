/*
 * Receives profile notifications from the native iOS layer and republishes them as managed
 * FIZZEvents events. Once RegisterCallbacks hands the five static handlers to native code, each
 * native call lands in one handler. Whole-profile and avatar payloads arrive as JSON objects and
 * are converted to FIZZUserProfile or FIZZAvatarInfo. A fetched batch arrives as a JSON array and
 * becomes a list. Nick and mood updates are forwarded as raw strings.
 */
namespace PELRERO.Events
{
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using AOT;
    using FIZZJSON;
    using PELRERO.Utils;

    public class FIZZiOSProfileListener
    {
        private delegate void UpdateProfileDelegate(string profile);
        private delegate void ProfilesFetchedDelegate(string profiles);
        private delegate void ProfileNickUpdateDelegate(string nick);
        private delegate void ProfileAvatarUpdateDelegate(string avatar);
        private delegate void ProfileMoodUpdateDelegate(string mood);

        private static UpdateProfileDelegate _updateProfileDelegate;
        private static ProfilesFetchedDelegate _profilesFetchedDelegate;
        private static ProfileNickUpdateDelegate _profileNickUpdateDelegate;
        private static ProfileAvatarUpdateDelegate _profileAvatarUpdateDelegate;
        private static ProfileMoodUpdateDelegate _profileMoodUpdateDelegate;

        [DllImport("__Internal")]
        private static extern void _RegisterUpdateProfileCallback(UpdateProfileDelegate callback);

        [DllImport("__Internal")]
        private static extern void _RegisterProfilesFetchedCallback(ProfilesFetchedDelegate callback);

        [DllImport("__Internal")]
        private static extern void _RegisterProfileNickUpdateCallback(ProfileNickUpdateDelegate callback);

        [DllImport("__Internal")]
        private static extern void _RegisterProfileMoodUpdateCallback(ProfileMoodUpdateDelegate callback);

        [DllImport("__Internal")]
        private static extern void _RegisterProfileAvatarUpdateCallback(ProfileAvatarUpdateDelegate callback);

        public FIZZiOSProfileListener()
        {
        }

        /// <summary>
        /// Hands each static handler to its matching native registration function; no profile event
        /// is forwarded until this has run.
        /// </summary>
        public void RegisterCallbacks()
        {
            _RegisterUpdateProfileCallback(UpdateProfile);
            _RegisterProfilesFetchedCallback(ProfilesFetched);
            _RegisterProfileNickUpdateCallback(ProfileNickUpdate);
            _RegisterProfileAvatarUpdateCallback(ProfileAvatarUpdate);
            _RegisterProfileMoodUpdateCallback(ProfileMoodUpdate);
        }

        [MonoPInvokeCallback(typeof(UpdateProfileDelegate))]
        protected static void UpdateProfile(string profile)
        {
            // The single-profile payload is a JSON object, converted to one FIZZUserProfile before
            // the event is raised.
            JSONClass profileJsonClass = FIZZJSONParser.MakeJSONClass(profile);
            FIZZUserProfile userProfile = FIZZUserProfileImpl.Create(profileJsonClass);

            FIZZEvents.OnUpdateProfile.Invoke(userProfile);
        }

        [MonoPInvokeCallback(typeof(ProfilesFetchedDelegate))]
        protected static void ProfilesFetched(string profiles)
        {
            // A null result or an empty array skips the loop, so subscribers still receive the
            // event, with an empty list rather than null.
            JSONArray profileArray = FIZZJSONParser.MakeJSONArray(profiles);

            List<FIZZUserProfile> userProfileList = new List<FIZZUserProfile>();

            if (profileArray != null && profileArray.Count > 0)
            {
                // Each element is treated as a JSON object and converted one to one, so the list
                // keeps the native array's order; for example, an array of three profiles yields a
                // three-element list.
                foreach (JSONClass thisProfileJsonClass in profileArray)
                {
                    FIZZUserProfile thisProfileClass =
                        FIZZUserProfileImpl.Create(thisProfileJsonClass);
                    userProfileList.Add(thisProfileClass);
                }
            }

            FIZZEvents.OnProfilesFetched.Invoke(userProfileList);
        }

        [MonoPInvokeCallback(typeof(ProfileNickUpdateDelegate))]
        protected static void ProfileNickUpdate(string nick)
        {
            // The nick is forwarded as the raw string, with no JSON parsing.
            FIZZEvents.OnProfileNickUpdate.Invoke(nick);
        }

        /// <summary>
        /// The parameter is named status but receives the mood string registered through
        /// ProfileMoodUpdateDelegate; it is forwarded unparsed.
        /// </summary>
        [MonoPInvokeCallback(typeof(ProfileMoodUpdateDelegate))]
        protected static void ProfileMoodUpdate(string status)
        {
            FIZZEvents.OnProfileMoodUpdate.Invoke(status);
        }

        [MonoPInvokeCallback(typeof(ProfileAvatarUpdateDelegate))]
        protected static void ProfileAvatarUpdate(string avatar)
        {
            // Unlike nick and mood, the avatar payload is a JSON object, so it is parsed and
            // converted to FIZZAvatarInfo before the event is raised.
            JSONClass profileJsonClass = FIZZJSONParser.MakeJSONClass(avatar);
            FIZZAvatarInfo avatarInfo = FIZZAvatarInfoImpl.Create(profileJsonClass);

            FIZZEvents.OnProfileAvatarUpdate.Invoke(avatarInfo);
        }
    }
}
