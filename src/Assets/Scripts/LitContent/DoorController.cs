/*
 * Fades the door out and turns its collider back on: GameStart disables the collider, and OpenDoor
 * starts a coroutine that tweens the sprite's alpha to zero over 2.2 seconds and re-enables the
 * collider 0.8 seconds in.
 */
using DG.Tweening;
using UnityEngine;

namespace DraleRa
{
    public class DoorController : MonoBehaviour
    {
    	public BoxCollider2D doorCollider;
    	public SpriteRenderer doorSprite;
    
    	public void GameStart()
    	{
    		doorCollider.enabled = false;
    	}
    
    	public void OpenDoor()
    	{
    		StartCoroutine("EnumOpenDoor");
    	}
    
    	private System.Collections.IEnumerator EnumOpenDoor()
    	{
    		if(doorSprite != null)
    		{
    			// The sound plays only while the door is still visible, so a door that has already
    			// faded opens silently.
    			if(doorSprite.color.a != 0f)
    			{
    				print("doorSprite.color.a != 0f");
    				if (SoundController.Instance != null)
    				{
    					SoundController.Instance.PlayMainSound(6);
    				}
    			}
    			doorSprite.DOColor(new Color(1,1,1,0),2.2f);
    			yield return new WaitForSeconds(0.8f);
    			doorCollider.enabled = true;
    		}
    
    	}
    
    }
}
