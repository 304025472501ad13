/*
 * Shows a loading message with an optional fill bar. Text arrives either directly through
 * ShowMessage or from AppView.OnMessageEvents, and event messages are dropped while ignoreUpdate
 * is true.
 */
using UnityEngine;

namespace Jalnetix
{
    public class LoadProgress : MonoBehaviour
    {
        static LoadProgress _instance;

        public UITexture progress;
        public UILabel messagelbl;
        public GameObject animation;
        public GameObject[] logos;
        /// <summary>
        /// Starts true, so event messages are dropped until something clears it; SceneInit clears
        /// it after building the load panel.
        /// </summary>
        public bool ignoreUpdate = true;

        public static LoadProgress Instance
        {
            get
            {
                return _instance;
            }
        }

        void Awake()
        {
            _instance = this;
            AppView.OnMessageEvents += UpdateMessage;
        }

        void OnDestroy()
        {
            // Unsubscribing here keeps the static event from calling into a destroyed component.
            AppView.OnMessageEvents -= UpdateMessage;
            _instance = null;
        }

        public void Close()
        {

            if (gameObject.activeSelf)
            {
                gameObject.SetActive(false);
            }
        }

        public void DelayClose(float delay)
        {
            // Close is invoked by its name, so renaming that method silently breaks this delay.
            Invoke("Close", delay);
        }

        public void Open()
        {

            if (!gameObject.activeSelf && SceneManager.Instance)
            {
                gameObject.SetActive(true);
            }

        }
        public void ShowMessage(string msg, float progress = 0)
        {
            messagelbl.text = msg;
            // Toggles the bar only when its state disagrees with the request: 0 hides it and any
            // other value shows it, e.g. 0.4 while hidden shows it filled to 0.4.
            if (this.progress.gameObject.activeSelf == (progress == 0))
            {
                this.progress.gameObject.SetActive(progress != 0);
            }
            this.progress.fillAmount = progress;
        }

        void UpdateMessage(MessageDetails msg)
        {
            if (ignoreUpdate)
            {
                return;
            }
            ShowMessage(msg.msg, msg.progress);
        }
    }
}
