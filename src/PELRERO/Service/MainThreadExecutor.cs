using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;


namespace PELRERO.Service
{
    /// <summary>
    /// Runs queued actions on Unity's main thread, where Unity calls Update, so other threads can
    /// schedule work there.
    /// </summary>
    internal class MainThreadExecutor : MonoBehaviour
    {

        /// <summary>
        /// Locked on itself: a thread that enqueues locks it, as EnqueueCoroutine does, so it does
        /// not race with Update's dequeue.
        /// </summary>
        public readonly Queue<Action> ExecuteOnMainThread = new Queue<Action>();
        private static MainThreadExecutor mainThreadExecutor;

        public MainThreadExecutor() { }

        public static MainThreadExecutor SharedInstance() {
            if (mainThreadExecutor == null) {
                GameObject gameObject = new GameObject("MainThreadExecutor");
                mainThreadExecutor = gameObject.AddComponent<MainThreadExecutor>();

                // Keeps the executor alive across scene loads so queued work is not lost.
                DontDestroyOnLoad(gameObject);
            }

            return mainThreadExecutor;
        }
        // Update is called once per frame
        public virtual void Update()
        {
            // Drains everything queued, including actions enqueued during this loop, within one
            // frame.
            while (ExecuteOnMainThread.Count > 0)
            {
                Action action;
                lock (ExecuteOnMainThread)
                    action = ExecuteOnMainThread.Dequeue();
                action();
            }
        }

        /// <summary>
        /// StartCoroutine must run on the main thread, so the start itself is queued.
        /// </summary>
        public void EnqueueCoroutine(IEnumerator routine) {
            lock (this.ExecuteOnMainThread)
                this.ExecuteOnMainThread.Enqueue(() => {
                    StartCoroutine(routine);
                });
        }
    }
}
