using UnityEngine;

public class InstructionBtn : MonoBehaviour
{
    [SerializeField]
    private GameObject instruction;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void InstructionPopup()
    {
        // Created under this button's parent so it shares the same canvas.
        Instantiate(instruction, transform.parent);
    }
}
