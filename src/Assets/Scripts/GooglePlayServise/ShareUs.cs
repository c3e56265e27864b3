/*
 * Runs a one-time share offer panel that slides on and off screen. f_OpenShareUsWindow shows it
 * only while the saved share flag is 0. f_ShareUsBtn needs a network connection and that flag
 * still at 0. It sets the flag to 1, grants 50 gold, starts the Android text share and slides the
 * panel away.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DraleRa;

public class ShareUs : MonoBehaviour {
	[SerializeField]
	private GameObject m_shareUsGameObject;
	[SerializeField]
	private RectTransform m_shareUsBackImage;
	[SerializeField]
	private Text m_noInternetText;
	[SerializeField]
	private AppShare m_appShare;
	[SerializeField]
	private DataController m_dataController;

	private const string AndroidRatingURI = "http://play.google.com/store/apps/details?id={0}";
	private const string iOSRatingURI = "itms://itunes.apple.com/us/app/apple-store/{0}?mt=8";
	[Tooltip("iOS App ID (number), example: 1122334455")]
	public string iOSAppID = string.Empty;

	private string url;

	void Start(){
		// Only the Android store template is filled here, by putting the application identifier in
		// place of its placeholder.
		url=AndroidRatingURI.Replace("{0}", Application.identifier);
	}

	public void f_ShareUsBtn(){
        if(NetChecker.NetCheck && SavePrefs.IsShareShown == 0)
        {
			// The flag is set before the share attempt, so a second press takes the else branch
			// and shows the no-internet text, even when a connection exists.
			SavePrefs.IsShareShown = 1;
			m_noInternetText.enabled = false;

            try
            {
                if (m_dataController != null)
                {
                    m_dataController.GoldCount += 50;
                }

                m_appShare.OnAndroidTextSharingClick();
            }
            catch (System.Exception e)
            {
                print(e);
            }

            // The panel still slides away if the gold grant or the share call throws, because the
            // exception is only printed.
            m_shareUsBackImage.DOLocalMove(new Vector3(0, 875, 0), 1f).OnComplete(() =>
            {
                m_shareUsGameObject.SetActive(false);
            });

        }
        else
        {
			m_noInternetText.enabled = true;
		}
	}


	void f_GetReward(Dictionary<string, object> obj){
	}

	public void f_CloseShareUsWindowBtn(){
		m_shareUsBackImage.DOLocalMove (new Vector3 (0, 875, 0), 1f).OnComplete (() => {
			m_shareUsGameObject.SetActive(false);
		});

	}

	public void f_OpenShareUsWindow(){
		if (SavePrefs.IsShareShown == 0) {
			m_shareUsGameObject.SetActive (true);
			m_shareUsBackImage.DOLocalMove (new Vector3 (0, 175, 0), 1f);
		}
	}
}
