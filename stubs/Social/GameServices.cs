// Stand-in for the maker's Google Play Games sign-in wrapper: no Google services here, so the user is never signed in.
using UnityEngine;

namespace RGPlugins
{
    public class GameServices
    {
        private static GameServices m_instance;

        /// <summary>The wrapper, made on first use.</summary>
        public static GameServices Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new GameServices();
                }
                return m_instance;
            }
        }

        /// <summary>Whether a Google account is signed in; never here.</summary>
        public bool IsUserAuthenticated
        {
            get { return false; }
        }

        /// <summary>Prints that the services were started.</summary>
        public void Initialised()
        {
            Debug.Log("Google Play: services started, not signed in");
        }

        /// <summary>Asks for sign-in; the answer is always "not signed in".</summary>
        public void GoogleLogIn()
        {
            Debug.Log("Google Play: sign-in unavailable, not signed in");
        }
    }
}
