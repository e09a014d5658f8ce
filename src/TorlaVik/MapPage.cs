/*
 * Shows the level-select map. Homepage calls levelactivate with the saved map value, and ShowLevel
 * enables only the buttons numbered up to it. Awake collects one PointerClicked per level button,
 * in the same order, so tapGameObject can look up the pressed button by index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace TorlaVik
{
	public class MapPage : TargetViewerBase<MapPage>
	{
		[SerializeField]
		private List<Button> levels;
		[SerializeField]
		private Button homebutton;

		[SerializeField]
		private List<PointerClicked> pointerclicks = new List<PointerClicked>();

		public GameObject tapGameObject
		{
			get
			{
				// Returns the button at the first index whose PointerClicked reports a tap, or
				// null if none does. This relies on pointerclicks[i] belonging to levels[i].
				for (int cnt = 0; cnt < pointerclicks.Count; cnt++)
				{
					if (pointerclicks[cnt].isTap)
					{
						return levels[cnt].gameObject;
					}
				}
				return null;
			}
		}

		public System.Action<int> levelactivate = a =>
		{
		};

		private void Awake()
		{
			homebutton.onClick.AddListener(HomeButtonOperation);
			this.levelactivate += ShowLevel;
			for (int cnt = 0; cnt < levels.Count; cnt++)
			{
				Debug.Log(levels[cnt].name);
				levels[cnt].onClick.AddListener(ButtonOperation);
				pointerclicks.Add(levels[cnt].gameObject.GetComponent<PointerClicked>());
			}
		}

		private void ButtonOperation()
		{
			if (tapGameObject != null)
			{
				string levelname = tapGameObject.name;
			}
		}

		void ShowLevel(int levelnumber)
		{
			for (int i = 0; i < levels.Count; i++)
			{
				// Every button name must parse as an integer, otherwise int.Parse throws. Example:
				// for levelnumber 3, buttons "1" to "3" stay active and "4" is hidden.
				if (int.Parse(levels[i].name) > levelnumber)
				{
					levels[i].gameObject.SetActive(false);
				}
				else
				{
					levels[i].gameObject.SetActive(true);

				}
			}
		}

		private void HomeButtonOperation()
		{
			Singleton<Displayer>.Instance.Display(typeof(Homepage));
			Hide();
		}
	}
}
