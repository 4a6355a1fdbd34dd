using UnityEngine;


///<summary>
/// Singelton base for MonoBehaviours that persist across scene loads.
///The monobehavior object is a scene construct and can not be created in a constructor
///
/// The first instance is kept and marked DontDestroyOnLoad; any later instance destroys its game object.
///</summary>
public class SingeltonBase<T> : MonoBehaviour where T : Component
{
	private static T _instance;
 
    public static T Instance
    {
        get
        {
            // Unity's null check also treats a destroyed instance as null, so a destroyed one is
            // looked up again.
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof (T)) as T;
                if (_instance == null)
                {
                    // When the scene holds none, a hidden, unsaved GameObject is created to carry
                    // the component.
                    _instance = new GameObject
                        {
                            hideFlags = HideFlags.HideAndDontSave
                        }.AddComponent(typeof (T)) as T;
                }
            }
            return _instance;
        }
    }
    public virtual void Awake()
        {

            // DontDestroyOnLoad runs before the duplicate check, so a duplicate is marked and then
            // destroyed. The kept instance survives scene loads.
            DontDestroyOnLoad(gameObject);
            if (_instance == null)
            {
                _instance = this as T;
            }
            else
            {
                Destroy(gameObject);
            }
        }
}
