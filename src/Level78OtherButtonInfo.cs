/*
 * A cell of LevelController78's colouring puzzle. f_SetColor paints it with the current palette
 * colour when that colour has not started a path yet, or when an active cell of the same colour
 * lies right, left, up or down within range. Each painted cell joins the controller's tap list for
 * its colour, so clearing that colour calls f_ResetCurrentProgress on it. The per-colour
 * first-step flags live in the controller and are shared by all cells: read, then cleared here,
 * and restored by the controller. b_isWin tells the controller whether the cell holds its target
 * colour.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

namespace DraleRa
{
	public class Level78OtherButtonInfo : MonoBehaviour 
	{
		[SerializeField]
		private Level78ColorButtonInfo m_level78ColorButtonInfo;
		[SerializeField]
		private LevelController78 m_levelController;

		/// <summary>
		/// Target colour; f_SetColor sets b_isWin only when the painted colour equals it.
		/// </summary>
		public Level78ColorButtonInfo.ColorInfo m_otherColorInfo;
		public Level78ColorButtonInfo.ColorInfo m_currentColorInfo;
		public bool b_isWin;

		[SerializeField]
		private SpriteRenderer m_otherSpriteRend;
		/// <summary>
		/// Set on painting and cleared only by f_ResetCurrentProgress, so a painted cell keeps its
		/// colour until its colour is cleared; neighbours count only active cells.
		/// </summary>
		[SerializeField]
		private bool b_isActive;

		/// <summary>
		/// Rays start 0.7 units out, so the default 2.0 checks 0.7 to 2.7 units from the centre in
		/// each direction.
		/// </summary>
		[Tooltip("Длина луча от ячейки")]
		public float rayLength = 2.0f;


		/// <summary>
		/// A tap on an already painted cell, or one that fails both checks, changes no paint, yet
		/// b_isWin is recomputed on every call.
		/// </summary>
		public void f_SetColor(Color col, Level78ColorButtonInfo.ColorInfo colorInfo)
		{
			// Both checks run before the flag is cleared below; in the other order the first tap
			// of a colour would see the flag already false and, with no painted neighbour, be
			// rejected.
			bool verificateCell = f_CheckNearCells(colorInfo);
			bool verificateFirstTap = f_GetBoolForFirstTap(colorInfo);
			// Example: with Blue freshly selected, b_firstStepBlue is true, so the first unpainted
			// cell tapped is painted and the flag drops; later Blue taps need an active Blue cell
			// in line within range.
			if(!b_isActive) f_SetStartBoolForFirstTap(colorInfo);

			if(verificateFirstTap || verificateCell) 
			{
				if(!b_isActive) 
				{	
					f_AddToCurrentTapList(colorInfo);
					b_isActive = true;
					m_otherSpriteRend.color = col;
					m_otherSpriteRend.enabled = true;
					m_currentColorInfo = colorInfo;
				}
			}

			// Example: target Red and painted Blue gives false, painted Red gives true; an
			// unpainted cell with target None also gives true.
			if(m_currentColorInfo == m_otherColorInfo) 
			{
				b_isWin = true;
			}
			else 
			{
				b_isWin = false;
			}


		}

		/// <summary>
		/// Returns a cell of a cleared colour to an unpainted, not-won state so any colour may
		/// paint it again.
		/// </summary>
		public void f_ResetCurrentProgress()
		{
			m_otherSpriteRend.enabled = false;
			// Fades the hidden renderer's colour back to white over 0.5 seconds with DOTween.
			m_otherSpriteRend.DOColor(Color.white, 0.5f);
			b_isActive = false;
			b_isWin = false;
			m_currentColorInfo = Level78ColorButtonInfo.ColorInfo.None;
		}

		// false если ячейка не прикоснулась к другой ячейке
		private bool f_CheckNearCells(Level78ColorButtonInfo.ColorInfo colorInfo)
		{
			bool verificate = false;
            List<bool> ray = new List<bool>() { false, false, false, false};;
            

			// Маска объекта на который будет производиться
			// проверка касания, слой с именем «CellObject».
			int mask = (1 << LayerMask.NameToLayer("CellObject"));

			// Содержит инфу факта столкновения
			// с объектом.
            RaycastHit2D[] hitInfoRight = null;
            RaycastHit2D[] hitInfoLeft = null;
            RaycastHit2D[] hitInfoUp = null;
            RaycastHit2D[] hitInfoDown = null;
			// Устанавливаем начало луча. На данном
            // примере это текущие координаты.
            // смещение берется таким образом
            // чтобы пуск луча был с краёв объекта
            // чтобы не убивать сам объект лучом
			hitInfoRight = Physics2D.RaycastAll(new Vector2(transform.position.x + 0.7f, transform.position.y), Vector2.right, rayLength, mask);
            hitInfoLeft = Physics2D.RaycastAll(new Vector2(transform.position.x - 0.7f, transform.position.y), Vector2.left, rayLength, mask);
            hitInfoUp = Physics2D.RaycastAll(new Vector2(transform.position.x, transform.position.y + 0.7f), Vector2.up, rayLength, mask);
            hitInfoDown = Physics2D.RaycastAll(new Vector2(transform.position.x, transform.position.y - 0.7f), Vector2.down, rayLength, mask);

            if (hitInfoRight.Length > 0 || hitInfoLeft.Length > 0 || hitInfoUp.Length > 0 || hitInfoDown.Length > 0)
            {
                if (hitInfoRight.Length > 0)
                {
                    //Right//
                    for (int i = 0; i < hitInfoRight.Length; i++)
                    {
                        if (hitInfoRight[i].collider.CompareTag("QuestObject"))
                        {
                            // A hit counts only if it is tagged QuestObject, painted with the
                            // controller's current colour and active, so a cell reset to None
                            // never extends a path.
                            if (hitInfoRight[i].collider.gameObject.GetComponent<Level78OtherButtonInfo>().m_currentColorInfo == m_levelController.m_currentColorInfo)
                            {
                                if (hitInfoRight[i].collider.gameObject.GetComponent<Level78OtherButtonInfo>().b_isActive)
                                {
                                    ray[0] = true;

                                }


                            }

                        }
                    }

                }
                if (hitInfoLeft.Length > 0)
                {
                    //Left//
                    for (int i = 0; i < hitInfoLeft.Length; i++)
                    {
                        if (hitInfoLeft[i].collider.CompareTag("QuestObject"))
                        {
                            if (hitInfoLeft[i].collider.gameObject.GetComponent<Level78OtherButtonInfo>().m_currentColorInfo == m_levelController.m_currentColorInfo)
                            {
                                if (hitInfoLeft[i].collider.gameObject.GetComponent<Level78OtherButtonInfo>().b_isActive)
                                {
                                    ray[1] = true;

                                }


                            }

                        }
                    }

                }
                if (hitInfoUp.Length > 0)
                {
                    //Up//
                    for (int i = 0; i < hitInfoUp.Length; i++)
                    {
                        if (hitInfoUp[i].collider.CompareTag("QuestObject"))
                        {
                            if (hitInfoUp[i].collider.gameObject.GetComponent<Level78OtherButtonInfo>().m_currentColorInfo == m_levelController.m_currentColorInfo)
                            {
                                if (hitInfoUp[i].collider.gameObject.GetComponent<Level78OtherButtonInfo>().b_isActive)
                                {
                                    ray[2] = true;

                                }


                            }

                        }
                    }

                }
                if (hitInfoDown.Length > 0)
                {
                    //Down//
                    for (int i = 0; i < hitInfoDown.Length; i++)
                    {
                        if (hitInfoDown[i].collider.CompareTag("QuestObject"))
                        {
                            if (hitInfoDown[i].collider.gameObject.GetComponent<Level78OtherButtonInfo>().m_currentColorInfo == m_levelController.m_currentColorInfo)
                            {
                                if (hitInfoDown[i].collider.gameObject.GetComponent<Level78OtherButtonInfo>().b_isActive)
                                {
                                    ray[3] = true;

                                }


                            }

                        }
                    }

                }
                
            }

			// Counts flags equal to this component's enabled property; while it is enabled, that
			// is the number of matching directions, and one suffices.
			if(ray.FindAll(delegate(bool p) {return p == enabled; }).Count >= 1) 
			{
				verificate = true;
            }

			return verificate;
		}

		/// <summary>
		/// Appends this cell to the controller's list for that colour; None adds nothing, and
		/// repeats are kept out only by the b_isActive check in f_SetColor.
		/// </summary>
		private void f_AddToCurrentTapList(Level78ColorButtonInfo.ColorInfo colorInfo)
		{
			if(colorInfo == Level78ColorButtonInfo.ColorInfo.Green) 
			{
				m_levelController.l_currentTapGreen.Add(this);
			}
			else if(colorInfo == Level78ColorButtonInfo.ColorInfo.Blue) 
			{
				m_levelController.l_currentTapBlue.Add(this);
			}
			else if(colorInfo == Level78ColorButtonInfo.ColorInfo.Orange) 
			{
				m_levelController.l_currentTapOrange.Add(this);
			}
			else if(colorInfo == Level78ColorButtonInfo.ColorInfo.Red) 
			{
				m_levelController.l_currentTapRed.Add(this);
			}
			else if(colorInfo == Level78ColorButtonInfo.ColorInfo.Violet) 
			{
				m_levelController.l_currentTapViolet.Add(this);
			}
			else if(colorInfo == Level78ColorButtonInfo.ColorInfo.Yellow) 
			{
				m_levelController.l_currentTapYellow.Add(this);
			}
		}

		/// <summary>
		/// Clears the colour's first-step flag; the controller's f_SetDefaultBoolForFirstTap sets
		/// it back when the colour is cleared.
		/// </summary>
		private void f_SetStartBoolForFirstTap(Level78ColorButtonInfo.ColorInfo colorInfo)
		{
			switch(colorInfo) {
			case Level78ColorButtonInfo.ColorInfo.Blue:
				m_levelController.b_firstStepBlue = false;
				break;
			case Level78ColorButtonInfo.ColorInfo.Green:
				m_levelController.b_firstStepGreen = false;
				break;
			case Level78ColorButtonInfo.ColorInfo.Orange:
				m_levelController.b_firstStepOrange = false;
				break;
			case Level78ColorButtonInfo.ColorInfo.Red:
				m_levelController.b_firstStepRed = false;
				break;
			case Level78ColorButtonInfo.ColorInfo.Violet:
				m_levelController.b_firstStepViolet = false;
				break;
			case Level78ColorButtonInfo.ColorInfo.Yellow:
				m_levelController.b_firstStepYellow = false;
				break;
			}
		}

		/// <summary>
		/// None falls to the default and yields false, so it can never start a path.
		/// </summary>
		private bool f_GetBoolForFirstTap(Level78ColorButtonInfo.ColorInfo colorInfo)
		{
			switch(colorInfo) {
			case Level78ColorButtonInfo.ColorInfo.Blue:
				return m_levelController.b_firstStepBlue;
			case Level78ColorButtonInfo.ColorInfo.Green:
				return m_levelController.b_firstStepGreen;
			case Level78ColorButtonInfo.ColorInfo.Orange:
				return m_levelController.b_firstStepOrange;
			case Level78ColorButtonInfo.ColorInfo.Red:
				return m_levelController.b_firstStepRed;
			case Level78ColorButtonInfo.ColorInfo.Violet:
				return m_levelController.b_firstStepViolet;
			case Level78ColorButtonInfo.ColorInfo.Yellow:
				return m_levelController.b_firstStepYellow;
			default:
				return false;
			}
		}
	}
}
