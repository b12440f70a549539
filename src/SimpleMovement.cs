using UnityEngine;
public class SimpleMovement : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        var controller = GetComponent<CharacterController>();

        if (Input.GetKey(KeyCode.A))
        {
            // Moves along world axes at 4 units per second. Two held keys give two moves per
            // frame, so a diagonal covers about 5.66 units per second.
            controller.Move(Vector3.left * Time.deltaTime * 4);
        }
        if (Input.GetKey(KeyCode.D))
      {
          controller.Move(Vector3.right * Time.deltaTime * 4);
      }
        if(Input.GetKey(KeyCode.W))
         {
             controller.Move(Vector3.forward * Time.deltaTime * 4);
         }
         if(Input.GetKey(KeyCode.S))
         {
            controller.Move(Vector3.back * Time.deltaTime * 4);
         }
     
    }
}
