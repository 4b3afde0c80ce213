/*
 * Drives one player's car from keyboard or joystick input and plays an engine sound that follows
 * it. Update reads and filters input each frame, and FixedUpdate turns it into rigidbody moves
 * only while StartAndEnd.isPlaying is true. Every physics step, CheckIsGround casts rays to decide
 * whether the car is grounded and whether it has turned over. Speed and turn rate ramp up and down
 * rather than jump. Leaving the ground removes control and drag and lowers the speed cap.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public int m_PlayerNumber = 1;              
    public float m_MoveSpeed = 20f;            
    public float m_TurnSpeed = 180f;           
    public float m_MovementInputValue;     
    public float m_TurnInputValue;  
    bool m_Controlable = true;   
    public Transform m_OldTransform;
    public LayerMask m_Mask;


    private Rigidbody m_Rigidbody;         
    private string m_MoveAxisName;            
    private string m_TurnAxisName;              
    private string m_MoveAxisNameJoyStick;            
    private string m_TurnAxisNameJoyStick;     
    private float m_MaxSpeed;                     
    /// <summary>
    /// Speed cap the car returns to on ground; ChangeSpeed and ChangeSpeedBack change it, and
    /// m_MaxSpeed picks it up only on the next grounded check.
    /// </summary>
    private float m_realMaxspeed;                     
    private float m_RealMaxSpeed;
    private float m_MaxTurnSpeed;
    private float m_CurrentMaxTurnSpeed;
    private float m_Drag;
    private float m_AngularDrag;
    public AudioSource m_CarMoveSound;



    private void Awake()
    {
        m_Rigidbody = GetComponent<Rigidbody>();
        m_OldTransform = transform;
    }

    private void Start()
    {
        m_realMaxspeed = m_MaxSpeed = m_MoveSpeed;
        m_MaxTurnSpeed = m_TurnSpeed;
        // The drags set in the Inspector, which the car gets back when it is on the track again.
        m_Drag = m_Rigidbody.drag;
        m_AngularDrag = m_Rigidbody.angularDrag;
        // Axis names are built from the player number, so player 2 reads "Vertical2" and
        // "VerticalJoy2"; each name must exist in the Input Manager.
        m_MoveAxisName = "Vertical" + m_PlayerNumber;
        m_MoveAxisNameJoyStick = "VerticalJoy" + m_PlayerNumber;
        m_TurnAxisName = "Horizontal" + m_PlayerNumber;
        m_TurnAxisNameJoyStick = "HorizontalJoy" + m_PlayerNumber;

        
    }


    private void Update()
    {
        SoundControl();
        if(m_Controlable){
            // Store the player's input and make sure the audio for the engine is playing.
            float keyboardMove = Input.GetAxis(m_MoveAxisName); 
            float joystickMove = Input.GetAxis(m_MoveAxisNameJoyStick); 
            // Whichever device is pushed further wins; keyboard 0.3 against joystick -0.6 gives
            // -0.6.
            if(Mathf.Abs(keyboardMove) > Mathf.Abs(joystickMove)){
                m_MovementInputValue = keyboardMove; 
            }else{
                m_MovementInputValue = joystickMove; 
            }

            // Values within 0.05 of zero count as no input, so a resting stick does not creep the
            // car.
            if(Mathf.Abs(m_MovementInputValue) > 0.05f){
                m_MovementInputValue = m_MovementInputValue; 
            }else{
                m_MovementInputValue = 0; 
            }

            float keyboardTurn = Input.GetAxis(m_TurnAxisName); 
            float joystickTurn = Input.GetAxisRaw(m_TurnAxisNameJoyStick);              
            if(Mathf.Abs(keyboardTurn) > Mathf.Abs(joystickTurn)){
                m_TurnInputValue = keyboardTurn; 
            }else{
                m_TurnInputValue = joystickTurn; 
            }
            
            if(Mathf.Abs(m_TurnInputValue) > 0.05f){
                m_TurnInputValue = m_TurnInputValue; 
            }else{
                m_TurnInputValue = 0; 
            }
        

            // Steering is mirrored while reversing, so the same key turns the car the same way a
            // reversing car would.
            if(m_MovementInputValue < 0){
                m_TurnInputValue = - m_TurnInputValue;
            }

        }else{
            // Without control the car coasts: speed falls by 20 per second and the drags are
            // removed so it flies freely.
            m_TurnInputValue = 0;
            m_TurnSpeed = 0; 
            if(m_MoveSpeed > 0){
                 m_MoveSpeed -= Time.deltaTime * 20; 
            }else{
            }
            m_Rigidbody.drag = 0;
            m_Rigidbody.angularDrag = 0;
        }

        
    }


    
    private void FixedUpdate()
    {

    
        // Movement waits for the race state, but the ground check runs every step so control and
        // uprighting stay up to date.
        if(StartAndEnd.isPlaying == true){
            Move();
            Turn();
        }

        CheckIsGround();
    }
    private void Move()
    {
        // Input above 0.2 accelerates at 50 per second up to the cap; anything less brakes at 220
        // per second. With a step of 0.02, speed climbs 1 per step, so 0 to 20 takes 0.4 seconds.
        if(Mathf.Abs(m_MovementInputValue) > 0.2f){
            if(m_MoveSpeed < m_MaxSpeed){
                m_MoveSpeed += Time.deltaTime * 50;
            }else{
            }
        }else{
            if(m_MoveSpeed > 0){
                 m_MoveSpeed -= Time.deltaTime * 220; 
            }else{
            }
        }

        // At input 1, speed 20 and a step of 0.02, the car moves 0.4 units forward.
        Vector3 movement = transform.forward * m_MovementInputValue * m_MoveSpeed  * Time.deltaTime;

        // Apply this movement to the rigidbody's position.
        m_Rigidbody.MovePosition(m_Rigidbody.position + movement);
    }

    private void Turn()
    {
        // The extra turn rate builds at 200 per second only while both steering and throttle
        // exceed 0.3, and drops eight times faster otherwise.
        if(Mathf.Abs(m_TurnInputValue) > 0.3f && m_CurrentMaxTurnSpeed < m_MaxTurnSpeed && Mathf.Abs(m_MovementInputValue) > 0.3f){
            m_CurrentMaxTurnSpeed += Time.deltaTime * 200;
        }else{
            if(m_CurrentMaxTurnSpeed > 0){
                m_CurrentMaxTurnSpeed -= Time.deltaTime * 1600;
            }
        }
        // A base of 200 degrees per second always applies; at full throttle with 180 built up, the
        // rate is 380, so full steering over a 0.02 step turns 7.6 degrees.
        m_TurnSpeed = Mathf.Abs(m_MovementInputValue) *  m_CurrentMaxTurnSpeed + 200;
        float turn = m_TurnInputValue * m_TurnSpeed * Time.deltaTime;
        Quaternion turnRotation = Quaternion.Euler(0f, turn, 0f);
        m_Rigidbody.MoveRotation(m_Rigidbody.rotation * turnRotation);
    }


    private void CheckIsGround(){
        Vector3 direction = transform.up.normalized;
        RaycastHit hit;
        // This ray starts 1 unit along the car's up and looks up to 2 units further. Hitting
        // upward-facing ground in that direction means the car is upside down, so it is reset.
        if(Physics.Raycast(transform.position + direction, transform.up, out hit,2)){
            if(hit.collider.tag=="Ground"){
                if(hit.normal.y > 0){
                    ReSet();
                }
            }
        }        

        Vector3 direction1 = transform.right.normalized * 0.5f;
        RaycastHit hit1;
        // The side, front and back rays use the same test to catch the car lying on a side or end.
        if(Physics.Raycast(transform.position + direction1 +  direction, transform.right, out hit1,1.5f)){
            if(hit1.collider.tag=="Ground"){
                if(hit1.normal.y > 0){
                    ReSet();
                }
            }
        }

        Vector3 direction2 = - transform.right.normalized * 0.5f;
        RaycastHit hit2;
        if(Physics.Raycast(transform.position + direction2 + direction, -transform.right, out hit2,1.5f)){
            if(hit2.collider.tag=="Ground"){
                if(hit2.normal.y > 0){
                    ReSet();
                }
            }
        }

        Vector3 direction3 = transform.forward.normalized * 0.6f;
        RaycastHit hit3;
        if(Physics.Raycast(transform.position + direction + direction3, transform.forward, out hit3,1.5f)){
            if(hit3.collider.tag=="Ground"){
                if(hit3.normal.y > 0){
                    ReSet();
                }
            }
        }

        Vector3 direction4 = - transform.forward.normalized * 0.6f;
        RaycastHit hit4;
        if(Physics.Raycast(transform.position + direction + direction4, -transform.forward, out hit4,1.5f)){
            if(hit4.collider.tag=="Ground"){
                if(hit4.normal.y > 0){
                    ReSet();
                }
            }
        }



        RaycastHit hit5;
        Vector3 direction5 = new Vector3(0,0.3f,0);
        // The downward ray decides control: upward-facing ground within 10 units restores the cap
        // and the drags, while anything else or nothing limits speed to 5 and removes control.
        if (Physics.Raycast(transform.position + direction5, -transform.up, out hit5, 10))
        {
            if(hit5.collider.tag == "Ground"){
                if(hit5.normal.y > 0){
                    m_MaxSpeed = m_realMaxspeed;
                    m_Controlable = true;
                    m_Rigidbody.drag = m_Drag;
                    m_Rigidbody.angularDrag = m_AngularDrag;
                }else{
                    m_Controlable = false;
                }
            }else{
                m_Controlable = false;
                m_MaxSpeed = 5;
            }
        }else{
            
                m_Controlable = false;
                m_MaxSpeed = 5;
            
        }

    }

    private void ReSet(){
        // Drops the car to height 0 at its current x and z, and clears its roll by setting z
        // rotation to 360.
        transform.position = new Vector3(transform.localPosition.x,0,transform.localPosition.z);
        transform.localRotation = Quaternion.Euler(new Vector3(transform.localEulerAngles.x,transform.localEulerAngles.y,360));
    }

    /// <summary>
    /// Raises the ground speed cap by 7 and the turn cap by 80; ChangeSpeedBack undoes exactly
    /// this, so calls should be paired.
    /// </summary>
    public void ChangeSpeed(){
        m_realMaxspeed += 7;
        m_MaxTurnSpeed += 80;
    }

    public void ChangeSpeedBack(){
        m_realMaxspeed -= 7;
        m_MaxTurnSpeed -= 80;
    }

    private void SoundControl(){
        if(GameManager.isOpenFX == true){
            // Volume aims at the louder of the speed and turn ratios, scaled into 0.05 to 0.35. It
            // falls at 0.5 per second and rises at 1 per second.
            float speedVolume = m_MoveSpeed / m_realMaxspeed * 0.3f + 0.05f;
            float turnVolume = m_TurnSpeed / m_MaxTurnSpeed  * 0.3f + 0.05f;
            float targetVolume = speedVolume > turnVolume ? speedVolume : turnVolume;
            if(m_CarMoveSound.volume > targetVolume){
                m_CarMoveSound.volume -= Time.deltaTime * 0.5f;
            }else{
                m_CarMoveSound.volume += Time.deltaTime * 1f;
            }

            // Pitch runs from 0.5 at rest to 1.5 at the speed cap, taking the higher of the speed
            // and turn values.
            float speedPitch = m_MoveSpeed / m_realMaxspeed + 0.5f;
            float turnPitch = m_TurnSpeed / m_MaxTurnSpeed  + 0.5f;
            m_CarMoveSound.pitch = speedPitch > turnPitch ? speedPitch : turnPitch;
        }else{
            m_CarMoveSound.volume = 0;
        }
    }
}
