using UnityEngine;

/// <summary>
/// Turns the head and body colliders on once the referenced enemy dies. Nothing here ever turns
/// them off again.
/// </summary>
public class ActivateEnemyColliderOnDeath : MonoBehaviour {

    /// <summary>
    /// On death of that enemy, We will activate the Colliders
    /// </summary>
    [Tooltip("On death of that enemy, We will activate the Colliders")]
    public EnemyScript _enemyAlley;
    /// <summary>
    /// Body Collider to Activate
    /// </summary>
    [Tooltip("Body Collider to Activate")]
    public Collider _bodyCollider;
    /// <summary>
    /// Head Collider to Activate
    /// </summary>
    [Tooltip("Head Collider to Activate")]
    public Collider _headCollider;

	// Use this for initialization
	void Start () {
	
	}


    void OnEnable()
    {
        _enemyAlley.OnEnemyDead += new System.Action<EnemyScript>(OnDeathOfEnemy);
    }
    void OnDisable()
    {
        // Removing a freshly made delegate works because delegates compare equal by target and
        // method, so repeated enable and disable cycles do not stack handlers.
        _enemyAlley.OnEnemyDead -= new System.Action<EnemyScript>(OnDeathOfEnemy);
    }
	
	// Update is called once per frame
	void Update () {
	
	}


    public void OnDeathOfEnemy(EnemyScript es)
    {
        // Either collider may be left unassigned.
        if (_bodyCollider)
        {
            _bodyCollider.enabled = true;
        }
        if (_headCollider)
        {
            _headCollider.enabled = true;
        }
    }
}
