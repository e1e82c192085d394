/*
 * Signals that relationship data is available, and passes lists of relationship changes.
 */
using System.Collections.Generic;

namespace PELRERO.Listener
{
    public interface FIZZRelationshipListener
    { 
        void OnRelationshipsAvailable();

        void OnRelationshipsChanged(List<FIZZRelationshipListChange> updatedRelations);
    }
}
