/*
 * Keeps one instance alive across scene loads and starts the game services manager only from that
 * first instance.
 */
using UnityEngine;

namespace Assets.Scripts
{
	public class GameServices : MonoBehaviour
	{

		public static GameServices instance;

		void Awake()
		{

		
			if (instance != null && instance != this) 
			{
				Destroy(gameObject);
				return;
			}	

			instance = this;
			DontDestroyOnLoad(gameObject);


			GameServicesManager.Start();

		}

	
	}
}
