/*
 * Drives the car from the on-screen gas, brake and tilt flags read from Speedmanager each frame.
 * Update turns these flags into a movement value and a rotation value. FixedUpdate applies
 * movement as the motor speed of both wheel joints and rotation as torque on the body. Along the
 * way the class records the farthest distance reached and toggles the selected theme's exhaust and
 * steam emissions. It also sets the pedal animations, but not once EndGame reports death or
 * completion.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarController : MonoBehaviour
{
    public float speed;
    public float rotationSpeed;
    public WheelJoint2D backWheel;
    public WheelJoint2D frontWheel;
    public Rigidbody2D rb;
    public float movement;
    public float rotation;

    JointMotor2D motor;

    public int distance;


    public static CarController instance;

    void Start()
    {
        // Resets the saved best distance for this run so that SpeedDown records from zero.
        PlayerPrefs.SetInt("distance", 0);
        instance = this;
    }
    void Update()
    {
        movement = Input.GetAxisRaw("Horizontal") * speed;
        // Order matters: breakDown runs before SpeedDown, so when the gas and brake flags are both
        // set, the gas value overwrites the brake value. Likewise rightRotation runs last and wins
        // over leftRotation.
        breakDown();
        SpeedDown();
        leftRotation();
        rightRotation();
    }
    void FixedUpdate()
    {
        if (movement == 0)
        {
            backWheel.useMotor = false;
            frontWheel.useMotor = false;
        }
        else
        {
            backWheel.useMotor = true;
            frontWheel.useMotor = true;
            // Motor speed is the negated movement: with speed 100 and fixedDeltaTime 0.02, gas
            // gives movement 100 and motorSpeed -100. maxMotorTorque 10000 caps the torque the
            // joint may use to reach it.
            motor = new JointMotor2D { motorSpeed = -movement, maxMotorTorque = 10000 };
            backWheel.motor = motor;
            frontWheel.motor = motor;
        }
       
        // rotation already includes rotationSpeed, so rotationSpeed enters squared: rotationSpeed
        // 10 at fixedDeltaTime 0.02 gives a torque of 10 × 10 × 0.02 = 2.
        rb.AddTorque(rotation * rotationSpeed * Time.fixedDeltaTime);
      

    }

    public void breakDown()
    {
        if (Speedmanager.instance.breakDown)
        {
            if (!EndGame.instance.dead && !EndGame.instance.cmplt)
            {
                Controller.instance.Brake.GetComponent<Animator>().SetBool("brakepress", true);
            }
            // With speed 100 and fixedDeltaTime 0.02 this gives -40, which FixedUpdate turns into
            // a motorSpeed of 40.
            movement = -1 * speed * Time.fixedDeltaTime *20;


        }
        // With neither pedal held, movement drops to 0, and FixedUpdate then turns both motors
        // off.
        if (!Speedmanager.instance.speedDown && !Speedmanager.instance.breakDown)
        {
            movement = 0;
            if (!EndGame.instance.dead && !EndGame.instance.cmplt)
            {
                Controller.instance.Brake.GetComponent<Animator>().SetBool("brakepress", false);
            }
           
        }

    }
    public void SpeedDown()
    {

        // Distance is the absolute x position truncated, so x = -12.7 gives 12. The score text
        // changes only when this ties or beats the saved best.
        distance = (int)Mathf.Abs(transform.position.x);
        if (PlayerPrefs.GetInt("distance") <= distance)
        {
            PlayerPrefs.SetInt("distance", distance);
            Controller.instance.Score.text = distance.ToString()+ " M";
        }
        if (Speedmanager.instance.speedDown)
        {
            if (!EndGame.instance.dead && !EndGame.instance.cmplt)
            {
                Controller.instance.Gas.GetComponent<Animator>().SetBool("gaspress", true);
            }
         
            movement = 1 * speed * Time.fixedDeltaTime * 50;
            // Theme index 0 to 5 picks the matching particle and steam pair (0 gives p1 and s1);
            // any other index enables nothing.
            switch (PlayerPrefs.GetInt("Themeselected"))
            {
                case 0:
                    Controller.instance.p1.enabled = true;
                    Controller.instance.s1.enabled = true;
                    break;

                case 1:
                    Controller.instance.p2.enabled = true;
                    Controller.instance.s2.enabled = true;
                    break;
                case 2:
                    Controller.instance.p3.enabled = true;
                    Controller.instance.s3.enabled = true;
                    break;

                case 3:
                    Controller.instance.p4.enabled = true;
                    Controller.instance.s4.enabled = true;
                    break;
                case 4:
                    Controller.instance.p5.enabled = true;
                    Controller.instance.s5.enabled = true;
                    break;
                case 5:
                    Controller.instance.p6.enabled = true;
                    Controller.instance.s6.enabled = true;
                    break;
                default:
                    break;
            }

        }
        if (!Speedmanager.instance.speedDown && !Speedmanager.instance.breakDown)
        {
            if (!EndGame.instance.dead && !EndGame.instance.cmplt)
            {
                
                Controller.instance.Gas.GetComponent<Animator>().SetBool("gaspress", false);
            }
            switch (PlayerPrefs.GetInt("Themeselected"))
            {
                case 0:
                    Controller.instance.p1.enabled = false;
                    Controller.instance.s1.enabled = false;
                    break;

                case 1:
                    Controller.instance.p2.enabled = false;
                    Controller.instance.s2.enabled = false;
                    break;
                case 2:
                    Controller.instance.p3.enabled = false;
                    Controller.instance.s3.enabled = false;
                    break;

                case 3:
                    Controller.instance.p4.enabled = false;
                    Controller.instance.s4.enabled = false;
                    break;
                case 4:
                    Controller.instance.p5.enabled = false;
                    Controller.instance.s5.enabled = false;
                    break;
                case 5:
                    Controller.instance.p6.enabled = false;
                    Controller.instance.s6.enabled = false;
                    break;
                default:
                    break;
            }

        }
    }
    public void leftRotation()
    {
        if (Speedmanager.instance.leftRotation)
        {
            rotation = 1 * rotationSpeed;
        }
    }

    public void rightRotation()
    {
        if (Speedmanager.instance.rightRotation)
        {
            rotation = -1 * rotationSpeed;
        }
        // With neither tilt flag set, rotation returns to 0, so no torque is applied.
        if (!Speedmanager.instance.leftRotation && !Speedmanager.instance.rightRotation)
        {
            rotation = 0;
        }
    }
}
