/*
 * Spawns random traffic prefabs ahead of the player on a fixed timer. Start looks up the
 * "Player"-tagged object and schedules traffic_generate to repeat, and Update keeps that reference
 * current. Each call picks one of five lane objects and one of six prefabs, then places the clone
 * at the lane's x and y, a set distance ahead of the player along z.
 */
using UnityEngine;

public class generatetraffic : MonoBehaviour {

	public GameObject[] traffic;
	public GameObject lane1, lane2, lane3, lane4, lane5;
	GameObject bike;
	public float distance;
	private float current_speed;
	public bool generate=false;
	public float Start_time;
	public float Repeat_time;
	public float des_time;
	float timer=0f;

	// Use this for initialization
	void Start () {
		// The player's z position sets how far along the road each vehicle appears.
		bike = GameObject.FindGameObjectWithTag ("Player");
		// InvokeRepeating runs on scaled time, so the time scale is set back to 1 here; at 0 no
		// traffic would spawn.
		Time.timeScale  = 1;
		// The first spawn comes after Start_time seconds, then one every Repeat_time seconds. The
		// method is named by a string, so renaming traffic_generate stops spawning without a
		// compile error.
		InvokeRepeating ("traffic_generate", Start_time, Repeat_time);

	}


	// Update is called once per frame
	void Update () {
		// The player is looked up again every frame, so spawns follow whichever object carries the
		// "Player" tag now.
		bike = GameObject.FindGameObjectWithTag ("Player");

	}

	void traffic_generate()
	{
		int lanenumber=0;
		// The integer Random.Range leaves out its upper bound, so this gives 1 to 5, one value for
		// each lane branch, all equally likely.
		lanenumber = Random.Range (1, 6);
		if(lanenumber==1)
		{
			int trafficnumber=0;
			// This gives 1 to 6, and case n spawns traffic[n-1], so the traffic array needs at
			// least six prefabs.
			trafficnumber=Random.Range(1,7);
			// For example, with the player at z 100 and distance 50, the vehicle spawns at z 150
			// on the lane's x and y.
			Vector3 lane1vec = new Vector3 (lane1.transform.position.x, lane1.transform.position.y, bike.transform.position.z + distance);
			switch(trafficnumber)
			{
			case 1:
				// The clone takes the lane object's rotation, and no reference to it is kept.
				Instantiate (traffic [0],lane1vec, lane1.transform.rotation);
				break;
			case 2:
				Instantiate (traffic [1],lane1vec, lane1.transform.rotation);
				break;
			case 3:
				Instantiate (traffic [2],lane1vec, lane1.transform.rotation);
				break;
			case 4:
				Instantiate (traffic [3],lane1vec, lane1.transform.rotation);
				break;
			case 5:
				Instantiate (traffic [4],lane1vec, lane1.transform.rotation);
				break;
			case 6:
				Instantiate (traffic [5],lane1vec, lane1.transform.rotation);
				break;
			}

		}
		else if(lanenumber==2)
		{
			// Lanes 2 to 5 repeat lane 1's logic with their own lane object, so any change to the
			// spawn rules must be made in all five branches.
			int trafficnumber=0;
			trafficnumber=Random.Range(1,7);
			Vector3 lane2vec = new Vector3(lane2.transform.position.x,lane2.transform.position.y,bike.transform.position.z+distance);
			switch(trafficnumber)
			{
			case 1:
				Instantiate(traffic[0],lane2vec,lane2.transform.rotation);
				break;
			case 2:
				Instantiate(traffic[1],lane2vec,lane2.transform.rotation);
				break;
			case 3:
				Instantiate(traffic[2],lane2vec,lane2.transform.rotation);
				break;
			case 4:
				Instantiate(traffic[3],lane2vec,lane2.transform.rotation);
				break;
			case 5:
				Instantiate(traffic[4],lane2vec,lane2.transform.rotation);
				break;
			case 6:
				Instantiate(traffic[5],lane2vec,lane2.transform.rotation);
				break;
			}

		}
		else if(lanenumber ==3)
		{
			int trafficnumber=0;
			trafficnumber=Random.Range(1,7);
			Vector3 lane3vec = new Vector3(lane3.transform.position.x,lane3.transform.position.y,bike.transform.position.z+distance);
			switch(trafficnumber)
			{
			case 1:
				Instantiate(traffic[0],lane3vec,lane3.transform.rotation);
				break;
			case 2:
				Instantiate(traffic[1],lane3vec,lane3.transform.rotation);
				break;
			case 3:
				Instantiate(traffic[2],lane3vec,lane3.transform.rotation);
				break;
			case 4:
				Instantiate(traffic[3],lane3vec,lane3.transform.rotation);
				break;
			case 5:
				Instantiate(traffic[4],lane3vec,lane3.transform.rotation);
				break;
			case 6:
				Instantiate(traffic[5],lane3vec,lane3.transform.rotation);
				break;
			}
		}

		else if(lanenumber ==4){
			int trafficnumber=0;
			trafficnumber=Random.Range(1,7);
			Vector3 lane4vec = new Vector3(lane4.transform.position.x,lane4.transform.position.y,bike.transform.position.z+distance);
			switch(trafficnumber)
			{
			case 1:
				Instantiate(traffic[0],lane4vec,lane4.transform.rotation);
				break;
			case 2:
				Instantiate(traffic[1],lane4vec,lane4.transform.rotation);
				break;
			case 3:
				Instantiate(traffic[2],lane4vec,lane4.transform.rotation);
				break;
			case 4:
				Instantiate(traffic[3],lane4vec,lane4.transform.rotation);
				break;
			case 5:
				Instantiate(traffic[4],lane4vec,lane4.transform.rotation);
				break;
			case 6:
				Instantiate(traffic[5],lane4vec,lane4.transform.rotation);
				break;
			}
		}
		else if(lanenumber ==5){
			int trafficnumber=0;
			trafficnumber=Random.Range(1,7);
			Vector3 lane5vec = new Vector3(lane5.transform.position.x,lane5.transform.position.y,bike.transform.position.z+distance);
			switch(trafficnumber)
			{
			case 1:
				Instantiate(traffic[0],lane5vec,lane5.transform.rotation);
				break;
			case 2:
				Instantiate(traffic[1],lane5vec,lane5.transform.rotation);
				break;
			case 3:
				Instantiate(traffic[2],lane5vec,lane5.transform.rotation);
				break;
			case 4:
				Instantiate(traffic[3],lane5vec,lane5.transform.rotation);
				break;
			case 5:
				Instantiate(traffic[4],lane5vec,lane5.transform.rotation);
				break;
			case 6:
				Instantiate(traffic[5],lane5vec,lane5.transform.rotation);
				break;
			}
		}
	}
}
