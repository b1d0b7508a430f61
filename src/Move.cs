using UnityEngine;


public class Move : MonoBehaviour
{
    public float speed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Time.deltaTime makes speed units per second, and movement stops while timeScale is 0.
        transform.position += Vector3.left* speed * Time.deltaTime;
    }

}
