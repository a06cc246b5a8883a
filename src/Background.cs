using UnityEngine;

public class Background : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Reordered every frame so it stays behind siblings that are added or moved later.
        transform.SetAsFirstSibling();
    }
}
