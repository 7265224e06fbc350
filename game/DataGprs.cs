using UnityEngine;

/// <summary>
/// Singleton holder; only the first constructed object is stored as the shared instance.
/// </summary>
public class DataGprs : MonoBehaviour {

    private static DataGprs instance;

    public DataGprs()
    {
        // A second construction logs an error and leaves the stored instance unchanged.
        if (instance != null)
        {
            Debug.LogError("Cannot have two instances of singleton. Self destruction in 3...");
            return;
        }
        instance = this;
    }

    public static DataGprs Instance
    {
        get
        {
            if (instance == null)
            {
                // This will call the constructor and be assigned to instance
                new GameObject("DataGprs").AddComponent<DataGprs>();
            }
            return instance;
        }
    }
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

}
