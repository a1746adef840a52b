/*
 * Walks a passenger to whichever of its two targets is nearer at start, facing it each frame. On
 * reaching the PassengerPick trigger it hides itself, that trigger and both targets, and frees the
 * LimoCar's body.
 */
using UnityEngine;

public class Passenger : MonoBehaviour {
	Animator anim;
	public Transform[] Passengertarget;
	public Transform target;
	public float speed;

	// Use this for initialization
	void Start ()
	{
		anim = GetComponent<Animator>();
		Passengertarget[0].gameObject.SetActive(true);
		Passengertarget[1].gameObject.SetActive(true);
		float left = Vector3.Distance(transform.position, Passengertarget[0].position);
		float right = Vector3.Distance(transform.position, Passengertarget[1].position);
		// On a tie the second target wins; distances 4 and 4 pick Passengertarget[1].
		if(left < right)
		{
			target = Passengertarget[0];
		}
		else
		{
			target = Passengertarget[1];
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// MoveTowards never passes the target, so the passenger stops on it.
		float step = speed * Time.deltaTime;
		transform.position = Vector3.MoveTowards(transform.position, target.position, step);
		transform.LookAt(target);   
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.name.Equals("PassengerPick"))
		{
			other.gameObject.SetActive(false);
			Passengertarget[0].gameObject.SetActive(false);
			Passengertarget[1].gameObject.SetActive(false);
			GetComponent<Rigidbody>().isKinematic = true;
			anim.enabled = false;
			// LimoCar is found by name and made non-kinematic, so physics can move it again.
			GameObject.Find("LimoCar").GetComponent<Rigidbody>().isKinematic = false;
			gameObject.SetActive(false);
		}
	}
}
