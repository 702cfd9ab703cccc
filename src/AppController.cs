/*
 * At startup, sets the game to Pro or Free from the stored purchase of the Pro product, signs in
 * to Game Center, and starts ads only outside Pro.
 */
using UnityEngine;

public class AppController : MonoBehaviour
{
	#region PublicVariables

		public CommonSettings CommonSettings;

	#endregion PublicVariables

	#region UnityMethods

		void Start()
		{
			GamePlayVersion.SetGameVersion(InAppPersistence.IsProductPurchased(InAppProductName.Pro) ? GameVersion.Pro : GameVersion.Free);
			LeaderboardController.AuthenticateToGameCenter();
	        // Reads back the version set above, so that call must stay first.
	        if(GamePlayVersion.GetGameVersion() != GameVersion.Pro)
			{
				AdControler.Instance.InitaliseAds();
			}
		}

	#endregion UnityMethods
}
