using UnityEngine;
using UnityEngine.SceneManagement;

public class CrateAnimation : MonoBehaviour
{
    private Animator anim;

    public Select crateSelect;

    // Start is called before the first frame update
    void Start()
    {
        anim = gameObject.GetComponent<Animator>();
        crateSelect = gameObject.GetComponent<Select>();
    }

    // Update is called once per frame
    void Update()
    {
        // Copies the Select highlight flag to the Animator every frame.
        anim.SetBool("highlighted", crateSelect.highlighted);
    }
}
