/*
 * Flags a first launch at scene load: Awake sets the static instance, then runs Initialize.
 */
using UnityEngine;
using Deploy;

namespace DraleRa {
	public class InitGame : MonoBehaviour {

    	public int goldStartCount = 100;

    	public static InitGame instance;

        // Use this for initialization
        void Awake() {
            instance = this;
            Initialize();
        }


    	public void Initialize(){
    		// Acts only while the saved start flag is false, then saves; otherwise it just
    		// returns.
    		if(SaveData.instance.properties.isStart == false){
    			SaveData.instance.IsFirstStart = true;
				print("FirstStart");
				SaveData.instance.SaveDataProperties();
            }else{
            	return;
            }
    	}
    }
}
