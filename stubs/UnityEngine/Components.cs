// Stand-in for Unity's engine, not Unity: blank assets, audio, canvas and animator components.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
    /// <summary>A blank placeholder: only its name says what it stands for.</summary>
    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class Material : Object
    {
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value) => floats[name] = value;
    }

    /// <summary>Plays nothing: it records what would play.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying { get; private set; }

        /// <summary>Stand-in only: the last sound effect, for the host's screen.</summary>
        public AudioClip lastOneShot;

        public void PlayOneShot(AudioClip clip) => lastOneShot = clip;

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }

    public class Camera : Behaviour
    {
    }

    public class Canvas : Behaviour
    {
        public float scaleFactor = 1;
    }

    public class CanvasGroup : Behaviour
    {
        public bool blocksRaycasts = true;
    }

    public struct AnimatorStateInfo
    {
        public float length { get; internal set; }
    }

    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }

    /// <summary>
    /// Plays no animation: its state machine behaviours hear a state enter on its first frame and on
    /// each trigger, and onTrigger stands for the animation events of the triggered clip.
    /// </summary>
    public class Animator : Behaviour
    {
        public List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>();
        public float stateLength = 1;
        public UnityEvent onTrigger = new UnityEvent();
        private readonly Dictionary<int, float> floats = new Dictionary<int, float>();
        private bool entered;

        public static int StringToHash(string name)
        {
            int hash = 17;
            foreach (char c in name)
            {
                hash = hash * 31 + c;
            }
            return hash;
        }

        public void SetFloat(int id, float value) => floats[id] = value;

        public void SetTrigger(string name)
        {
            EnterState();
            onTrigger.Invoke();
        }

        private void Update()
        {
            if (!entered)
            {
                entered = true;
                EnterState();
            }
        }

        private void EnterState()
        {
            foreach (StateMachineBehaviour behaviour in behaviours)
            {
                behaviour.OnStateEnter(this, new AnimatorStateInfo { length = stateLength }, 0);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public Material material;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Selectable : MonoBehaviour
    {
        public enum Transition
        {
            None,
            ColorTint,
            SpriteSwap,
            Animation
        }

        public bool interactable = true;
        public Transition transition = Transition.ColorTint;
    }

    public class Button : Selectable
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Slider : Selectable
    {
        public float value;
        public float maxValue = 1;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.UI.Graphic
    {
        public string text = "";

        /// <summary>Lines times a line height of 20.</summary>
        public float preferredHeight => text.Split('\n').Length * 20;
    }
}
