/*
 * Carries relationship notifications from the native iOS layer into FIZZEventManager, rather than
 * directly into FIZZEvents as the other listeners do. RegisterCallbacks registers two static
 * handlers. One signals, with no payload, that relationships are available. The other receives a
 * JSON array of changes, converts each element to a FIZZRelationshipListChange and passes the
 * resulting list on.
 */
namespace PELRERO.Events
{
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using AOT;
    using FIZZJSON;
    using PELRERO.Managers;
    using PELRERO.Utils;

    public class FIZZiOSRelationshipListener
    {
        private delegate void RelationshipsAvailableDelegate();
        private delegate void RelationshipsChangedDelegate(string response);

        private static RelationshipsAvailableDelegate _relationshipsAvailableDelegate;
        private static RelationshipsChangedDelegate _relationshipsChangedDelegate;

        [DllImport("__Internal")]
        private static extern void _RegisterRelationshipsAvailableCallback(RelationshipsAvailableDelegate callback);

        [DllImport("__Internal")]
        private static extern void _RegisterRelationshipsChangedCallback(RelationshipsChangedDelegate callback);

        public FIZZiOSRelationshipListener()
        {
        }

        /// <summary>
        /// Neither notification reaches FIZZEventManager until both handlers have been registered
        /// here.
        /// </summary>
        public void RegisterCallbacks()
        {
            _RegisterRelationshipsAvailableCallback(RelationshipsAvailable);
            _RegisterRelationshipsChangedCallback(RelationshipsChanged);
        }

        [MonoPInvokeCallback(typeof(RelationshipsAvailableDelegate))]
        protected static void RelationshipsAvailable()
        {
            // No data comes from native code here; the handler only signals availability to the
            // event manager.
            FIZZEventManager.OnRelationshipsAvailable();
        }

        [MonoPInvokeCallback(typeof(RelationshipsChangedDelegate))]
        protected static void RelationshipsChanged(string updatedRelations)
        {
            // The list is created before parsing, so a null or empty array still produces a call
            // with an empty list.
            List<FIZZRelationshipListChange> relationshipListChange = new List<FIZZRelationshipListChange>();

            JSONArray relationshipsArray = FIZZJSONParser.MakeJSONArray(updatedRelations);
            if (relationshipsArray != null && relationshipsArray.Count > 0)
            {
                // Elements are converted in array order; for example, two changes in the JSON
                // produce a two-element list.
                foreach (JSONClass thisRelationship in relationshipsArray)
                {
                    FIZZRelationshipListChange thisRelationshipListChange =
                        FIZZRelationshipListChangeImpl.Create(thisRelationship);
                    relationshipListChange.Add(thisRelationshipListChange);
                }
            }

            FIZZEventManager.OnRelationshipsChanged(relationshipListChange);
        }
    }
}
