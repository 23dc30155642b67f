/*
 * Makes a button open one of several fixed outside pages chosen by currentLinkType, and suppresses
 * these links when CheckURL.onUrl is true. In that case Start deactivates the two store-type
 * buttons, while for the others it destroys only this component, so their GameObject remains but
 * this click handler is gone.
 */
using UnityEngine;


public class SponsorLink : ButtonBase {

	public enum LinkType { idnet, y8preloader, y8menu, moregames, applestore, googleplay }
	public LinkType currentLinkType;
	public string gotoURL = string.Empty;
	
	void Start () {
		if ( CheckURL.onUrl ) {
			if ( currentLinkType == LinkType.googleplay || currentLinkType == LinkType.applestore ) {
				this.gameObject.SetActive(false);
			} else {
				Destroy(this);
			}
		}
	}

	public override void OnMouseDownAction() {
		if ( currentLinkType == LinkType.idnet ) {
			// Each branch repeats the onUrl check, so no page opens while onUrl is true.
			if ( !CheckURL.onUrl ) Application.OpenURL("http://www.id.net/");
		} else if ( currentLinkType == LinkType.y8preloader ) {
			// CheckURL.subUrl is inserted as the source value; the three page links of this kind
			// differ only in the medium value.
			if ( !CheckURL.onUrl ) Application.OpenURL( "http://www.y8.com/?utm_source=" + CheckURL.subUrl + "&utm_medium=g_prelogo&utm_campaign=Farty_Rush" );
		} else if ( currentLinkType == LinkType.y8menu ) {
			if ( !CheckURL.onUrl ) Application.OpenURL( "http://www.y8.com/?utm_source=" + CheckURL.subUrl + "&utm_medium=g_menulogo&utm_campaign=Farty_Rush" );
		} else if ( currentLinkType == LinkType.moregames ) {
			if ( !CheckURL.onUrl ) Application.OpenURL( "http://www.y8.com/?utm_source=" + CheckURL.subUrl + "&utm_medium=g_moregames&utm_campaign=Farty_Rush");
		} else if ( currentLinkType == LinkType.applestore ) {
			if ( !CheckURL.onUrl ) Application.OpenURL("https://itunes.apple.com/us/app/farty-rush/id898155221?mt=8");
		} else if ( currentLinkType == LinkType.googleplay) {
			if ( !CheckURL.onUrl ) Application.OpenURL("https://play.google.com/store/apps/details?id=com.torberel.fartyrush");
		}
	}
}
