/*
 * Sends this object's NavMeshAgent toward a target named after it under "NavMeshObject". It moves
 * at a run or walk speed picked once per object, and only while base layer 0 of its animator is in
 * "run" or "walk".
 */
using UnityEngine;
using UnityEngine.AI;

public class enemyNavMesh : MonoBehaviour
{
    private Transform target;
    NavMeshAgent agent;
    Animator animate;
    public float RunSpeedMax = 1f;
    public float RunSpeedMin;
    public float WalkSpeedMax = 1f;
    public float WalkSpeedMin;
    private float WalkSpeedRnd;
    private float RunSpeedRnd;

    void Awake()
    {
    }

    void Start()
    {
        // Chosen once per object; with Min left at 0 and Max at 1, the speed can fall anywhere
        // from 0 to 1.
        WalkSpeedRnd = Random.Range(WalkSpeedMin, WalkSpeedMax);
        RunSpeedRnd = Random.Range(RunSpeedMin, RunSpeedMax);
        string selfObjName = gameObject.name;
        // An object named "Guard" looks for "Guard_target" under NavMeshObject.
        target = GameObject.Find("NavMeshObject").transform.Find(selfObjName + "_target");
        agent = GetComponent<NavMeshAgent>();
        animate = GetComponent<Animator>();
    }

    public void Update()
    {
        // The destination is set again every frame while the state lasts, so a moving target is
        // followed.
        if (animate.GetCurrentAnimatorStateInfo(0).IsName("run"))
        {
            gameObject.GetComponent<NavMeshAgent>().speed = RunSpeedRnd;
            // Skips routing once the agent is off, as deadThePerson does for killed bodies.
            if (agent.enabled)
            {

                agent.SetDestination(target.position);
            }
        }
        if (animate.GetCurrentAnimatorStateInfo(0).IsName("walk"))
        {
            gameObject.GetComponent<NavMeshAgent>().speed = WalkSpeedRnd;
            if (agent.enabled)
            {
                agent.SetDestination(target.position);
            }
        }
    }
}
