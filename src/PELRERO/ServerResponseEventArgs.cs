/*
 * Event arguments that carry a server response as a string-keyed dictionary. The constructor
 * stores the given dictionary reference, and the Response property can replace it later.
 */
using System;
using System.Collections.Generic;

namespace PELRERO
{
    namespace Events
    {
        internal class ServerResponseEventArgs : EventArgs
        {
            private Dictionary<string, object> m_response;

            public ServerResponseEventArgs(Dictionary<string, object> response)
            {
                m_response = response;
            }

            public Dictionary<string, object> Response
            {
                get { return m_response; }
                set { m_response = value; }
            }

        }
        
    }
}
