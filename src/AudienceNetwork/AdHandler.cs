using System;
using System.Collections.Generic;
using UnityEngine;

namespace AudienceNetwork
{
    /// <summary>
    /// Queues actions so they run later in Update on Unity's main thread.
    /// </summary>
    public class AdHandler : MonoBehaviour
    {
        /// <summary>
        /// The queue is static, so every AdHandler instance shares it; ad callbacks may enqueue from
        /// another thread, so it is used under its own lock.
        /// </summary>
        static readonly Queue<Action> executeOnMainThreadQueue = new Queue<Action>();

        public void executeOnMainThread(Action action)
        {
            lock (executeOnMainThreadQueue)
                executeOnMainThreadQueue.Enqueue(action);
        }

        // Update is called once per frame
        void Update()
        {
            // Actions enqueued while the loop runs are also run in the same frame.
            lock (executeOnMainThreadQueue)
                while (executeOnMainThreadQueue.Count > 0)
                    executeOnMainThreadQueue.Dequeue().Invoke();
        }
				
				public void removeFromParent() {
					Destroy(this);
				}
    }
}
