using System;
using UnityEngine;
using UnityEngine.Events;

namespace FizzUI.Core
{
    /// <summary>
    /// The chat screen's root. It exists only once the chat screen is opened, so Instance is null
    /// while chat is not started. onFizzClose runs when the screen closes.
    /// </summary>
    public class FIZZUISDK : MonoBehaviour
    {
        public static FIZZUISDK Instance { get; private set; }

        public UnityEvent onFizzClose = new UnityEvent();

        void Awake()
        {
            Instance = this;
        }

        void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
        }

        public void Close()
        {
            throw new NotImplementedException("issue M");
        }
    }
}
