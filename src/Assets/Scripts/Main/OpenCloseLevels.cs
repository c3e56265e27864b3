/*
 * Switches the level-select screen between every level open and the locked state. Both methods set
 * the LevelManager's closed flag and enabled state, then toggle every button, Zamok image and name
 * object in the lists, each in the opposite direction.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using DraleRa;

public class OpenCloseLevels : MonoBehaviour {
	[SerializeField]
	private LevelManager m_levelManager;

	[SerializeField]
	private List<Button> l_allLevelButtonsList = new List <Button>();

	[SerializeField]
	private List<GameObject> l_levelsLevelNames = new List <GameObject>();

	[SerializeField]
	private List <GameObject> l_levelsZamokImages = new List <GameObject>();

    /// <summary>
    /// Clears the closed flag, disables the manager, makes each button clickable, hides the Zamok
    /// images and shows the names; f_CloseAllLevels reverses each step.
    /// </summary>
    public void f_OpenAllLevels(){
		m_levelManager.b_closedLevels = false;
        m_levelManager.enabled = false;
        l_allLevelButtonsList.ForEach(p => {
			p.enabled = true;
        });

		l_levelsZamokImages.ForEach(p =>{
			p.SetActive(false);
		});

		l_levelsLevelNames.ForEach(p =>{
			p.SetActive(true);
		});
    }

    public void f_CloseAllLevels(){
		m_levelManager.b_closedLevels = true;
		m_levelManager.enabled = true;
		l_allLevelButtonsList.ForEach(p => {
            p.enabled = false;
        });

		l_levelsZamokImages.ForEach(p => {
            p.SetActive(true);
        });

		l_levelsLevelNames.ForEach(p => {
            p.SetActive(false);
        });

    }
}
