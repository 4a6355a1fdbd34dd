/*
 * Base behaviour for non-player characters. Awake caches the object's transform, Rigidbody and an
 * NPCAnimation wrapper, and the NPC starts inactive. Each physics step calls the virtual navigate
 * only after setActiveStatus(true), and subclasses override navigate to move. getPlayer must run
 * before anything reads the player fields.
 */
using UnityEngine;

public class NPC : MonoBehaviour {

    // object parameters
    protected GameObject NPCObject;
    protected Transform NPCTransform;
    protected Rigidbody NPCRigidbody;
    protected NPCAnimation NPCAnim;

    protected GameObject playerObject;
    protected Transform playerTransform;

    protected bool isActive;

    void Awake()
    {
        initializeComponents();
    }

    void FixedUpdate()
    {
        if (isActive)
            navigate();
    }

    public virtual void navigate()
    {
    }

    public void initializeComponents()
    {
        NPCObject = gameObject;
        NPCTransform = transform;
        NPCRigidbody = GetComponent<Rigidbody>();
        NPCAnim = new NPCAnimation(GetComponent<Animator>());
        isActive = false;
    }

    public void getPlayer()
    {
        playerObject = GameObject.FindWithTag("Player");
        playerTransform = playerObject.transform;
    }

    public NPCAnimation getNPCAnimation()
    {
        return NPCAnim;
    }

    public void setActiveStatus(bool toggle)
    {
        isActive = toggle;
    }
}
