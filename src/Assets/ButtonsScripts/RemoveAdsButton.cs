/*
 * Shows this button only while the stored adsPurchased preference is not 1; its click action is
 * empty, so pressing it does nothing here.
 */
using UnityEngine;
using Soomla;
using Soomla.Store;

namespace Soomla.Store.Example {
	public class RemoveAdsButton : ButtonBase {

		public GameLogic gameLogic;
		bool used;

		void Awake() {
			// GetInt returns 0 when the key is absent, so a fresh install shows the button.
			if ( PlayerPrefs.GetInt( "adsPurchased" ) == 1 ) {
				this.gameObject.SetActive(false);
			} else {
				this.gameObject.SetActive(true);
			}
		}

		// Use this for initialization
		void Start () {
			gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogic>();
		}

		public override void OnMouseDownAction() {

		}

		// Update is called once per frame
		void Update () {
		}
	}
}
