/*
 * Two button handlers post a fixed message plus the same link through SocialConnector.Share; one
 * message marks game completion, the other names the game.
 */
using UnityEngine;
using UnityEngine.UI;
using SocialConnector;

namespace SocialConnector
{
	public class SocialConnectorPost : MonoBehaviour {

		public void SocialPost ()
		{
      string message = "LostDOOORS complete !! #DOOORS ";
			string URL = "vallavik.com/r/ld.html" ;
			SocialConnector.Share(message, URL);
		}

		public void SocialPostTitle ()
		{
      string message = "Escape Game LostDOOORS #DOOORS ";
			string URL = "vallavik.com/r/ld.html" ;
			SocialConnector.Share(message, URL);
		}


	}
}
