using UnityEngine;

public class Loading : MonoBehaviour {

    public float speed;
    bool loading;

    /// <summary>
    /// Called by LoadingScreen once per load request; the indicator moves until the scene changes.
    /// </summary>
    public void StartLoading()
    {
        loading = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (loading == true)
        {
            transform.Translate(Vector3.left * speed * Time.deltaTime);
        }
    }
}
