using UnityEngine;

namespace FenveNor.Setup
{
    /*! \brief Removes its game object as soon as it wakes up.
    */
    public class BFFpsCounter: MonoBehaviour
    {
        public BFFpsCounter() { }

        /*! \brief Deactivates and immediately destroys the game object.
            */
        private void Awake()
        {
            gameObject.SetActive(false);
            DestroyImmediate(gameObject);
        }


    }
}
