/// <summary>
/// Lazy singleton for a MonoBehaviour type: instance reuses a scene object of type T, or else adds
/// T to a new GameObject named after the type. IsDestroyed reports a null cached reference.
/// </summary>
public abstract class Singletone<T> : EventDispatcher where T:UnityEngine.MonoBehaviour
{
	private static T _instance;
	
	public static T instance{
		get{
			if (_instance == null){
				_instance = UnityEngine.Object.FindObjectOfType(typeof(T)) as T;
				if (_instance == null){
					_instance = new UnityEngine.GameObject().AddComponent<T>();
					_instance.gameObject.name = _instance.GetType().Name;
				}
				
			}
			return _instance;
		}
	}
	
	public static bool IsDestroyed{
		get{
			if (_instance == null) return true;
			return false;	
		}
	}
}
