/*
 * Runs a configured list of timed actions when the component wakes; each entry names a target, an
 * action and a delay in seconds. Activate and Deactivate wait in a coroutine and then switch the
 * target on or off. Destroy hands the delay to Unity's delayed destroy, and ReloadLevel waits and
 * then reloads the current scene.
 */
using System;
using System.Collections;
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class TimedObjectActivator : MonoBehaviour
    {
        public enum Action
        {
            Activate,
            Deactivate,
            Destroy,
            ReloadLevel,
			Call,
        }


        /// <summary>
        /// Serializable so the nested entries appear and are saved in the Inspector.
        /// </summary>
        [Serializable]
        public class Entry
        {
            public GameObject target; // the game object to target
            public Action action; // the action to perform
            public float delay; // the delay after which to perform the action
        }


        [Serializable]
        public class Entries
        {
            public Entry[] entries; // the entries that define the actions
        }


        public Entries entries = new Entries();


        private void Awake()
        {
            // All timers start together in Awake, so each delay counts from the moment the
            // component wakes, not from the previous entry.
            foreach (var entry in entries.entries)
            {
                switch (entry.action)
                {
                    case Action.Activate:
                        StartCoroutine(Activate(entry));
                        break;

                    case Action.Deactivate:
						StartCoroutine (Deactivate(entry));
                        break;

                    case Action.Destroy:
                        Destroy(entry.target, entry.delay);
                        break;

                    case Action.ReloadLevel:
                        StartCoroutine(ReloadLevel (entry));
                        break;
                }
            }
        }


        private IEnumerator Activate(Entry entry)
        {
            yield return new WaitForSeconds(entry.delay);

            entry.target.SetActive(true);
            
        }


		private IEnumerator Deactivate(Entry entry)
		{
			yield return new WaitForSeconds(entry.delay);
			
			entry.target.SetActive(false);
		
		}


        private IEnumerator ReloadLevel(Entry entry)
        {
            yield return new WaitForSeconds(entry.delay);
            Application.LoadLevel(Application.loadedLevel);
        }
    }
}
