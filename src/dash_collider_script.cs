using System;
[System.Serializable]
public class dash_collider_script : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject Crash_particles_prefab;
    public int numberOfBallsToPreInstantiate;
    private GameObjectPool ballPool;
    public float iAmPlayer;
    public double OuhVolume;
    public dash_collider_script()
    {
        // Awake overwrites this with 2 before the pool is built.
        this.numberOfBallsToPreInstantiate = 5;
    }
    public virtual void  Awake()
    {
        this.numberOfBallsToPreInstantiate = 2;
        // The pool gets 2 * 2 = 4 as its size argument and InitializeGameObject as its callback.
        this.ballPool = new GameObjectPool(this.Crash_particles_prefab, this.numberOfBallsToPreInstantiate * 2, this.InitializeGameObject, false);
        this.ballPool.PrePopulate(this.numberOfBallsToPreInstantiate);
    }
    public virtual void  InitializeGameObject(UnityEngine.GameObject target)
    {
        // Objects with no SetCentralController receiver get no error.
        target.SendMessage("SetCentralController", this, UnityEngine.SendMessageOptions.DontRequireReceiver);
    }
    // Use this for initialization
    public virtual void  Start()
    {
        // This replaces any volume set in the inspector.
        this.OuhVolume = 0.5f;
    }
    // Update is called once per frame
    public virtual void  Update()
    {
    }
    public virtual void  OnCollisionEnter(UnityEngine.Collision collision)
    {
        foreach (UnityEngine.ContactPoint contact in collision.contacts) //this is where you cance change the number for how hard the object that your controling hits the other object for waht volume will.
        {
            // A hit faster than 5 spawns one effect for each contact point, so three contacts give
            // three effects.
            if (collision.relativeVelocity.magnitude > 5) this.ballPool.Spawn(contact.point, UnityEngine.Quaternion.identity); //this is where you can change the speed that you have to be going to make the partical volume
        }
        // Plays once per collision faster than 1, whatever the tag of the other object.
        if (collision.relativeVelocity.magnitude > 1) AudioController.Play("Punch");
        // The cry depends on this object's iAmPlayer, and a value outside 1 to 4 plays nothing.
        if (collision.gameObject.tag == "player")
            if (collision.relativeVelocity.magnitude > 1)
            {
                if (this.iAmPlayer == 1) AudioController.Play("p1_ouh", (float) this.OuhVolume, 0f, 0f);
                else if (this.iAmPlayer == 2) AudioController.Play("p2_ouh", (float) this.OuhVolume, 0f, 0f);
                else if (this.iAmPlayer == 3) AudioController.Play("p3_ouh", (float) this.OuhVolume, 0f, 0f);
                else if (this.iAmPlayer == 4) AudioController.Play("p4_ouh", (float) this.OuhVolume, 0f, 0f);
            }
    }
    public virtual void  SpawnBall()
    {
        // x is in -2 to 2, y is in 0 to 10, and z is always 0.
        UnityEngine.Vector3 spawnPosition = new UnityEngine.Vector3(UnityEngine.Random.Range(-2f, 2f), UnityEngine.Random.Range(0f, 10f), 0);
        this.ballPool.Spawn(spawnPosition, UnityEngine.Quaternion.identity);
    }
    public virtual void  UnspawnBall(UnityEngine.GameObject ball)
    {
        this.ballPool.Unspawn(ball);
    }
    public virtual void  Main()
    {
    }
}
