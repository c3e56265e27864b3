/*
 * Switches a shop screen between the game panel and the real panel when a tab is pressed. Each
 * open method plays the optional click sound and gives its own image the active sprite and the
 * other image the default one. It then shows one panel and hides the other.
 */
using UnityEngine;
using UnityEngine.UI;


namespace DraleRa {
public class ShopImageControll : MonoBehaviour {

    public ImageStruct m_imageStruct;

    public Image m_ImageOwn;

    public AudioClip btnClick;
	public Image m_ImageOther;

    public void f_GameShopOpen(){
        // A missing clip only skips the sound; the panels still switch.
        if (btnClick != null){
            AudioSource.PlayClipAtPoint(btnClick, Camera.main.transform.position);
        }
    	m_ImageOwn.sprite = m_imageStruct.activeSprite;
    	m_ImageOther.sprite = m_imageStruct.defaultSprite;
    	m_imageStruct.gameShopPanel.SetActive(true);
    	m_imageStruct.realShopPanel.SetActive(false);   
    }

    public void f_RealShopOpen(){
         if (btnClick != null){
            AudioSource.PlayClipAtPoint(btnClick, Camera.main.transform.position);
        }
     	m_ImageOwn.sprite = m_imageStruct.activeSprite;
    	m_ImageOther.sprite = m_imageStruct.defaultSprite; 	
    	m_imageStruct.gameShopPanel.SetActive(false);
    	m_imageStruct.realShopPanel.SetActive(true);   

    }
}
}
