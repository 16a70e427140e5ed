// Stand-in for Unity's UI (namespace UnityEngine.UI): the Image fill that the Colors level sets.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1;

        public float fillAmount
        {
            get => fill;
            set { fill = value; Host.Log(gameObject.name + " fill " + value); }
        }
    }
}
