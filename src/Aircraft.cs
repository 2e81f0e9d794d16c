/*
 * Flies an enemy aircraft forward each frame, steers it toward the player with banking, and
 * handles its being shot down. Update runs FlightAi, which starts a turn when the horizontal gap
 * to the "Player" object grows past 50. RotateTowardPlayer then keeps turning until yaw stops
 * changing, after which the wings level out. ApplyDamage scales gun damage by defenseValue and, on
 * the first drop to zero, pays out and drops the wreck under gravity. Hitting "Scene" or falling
 * below y -10 calls DestroyPlane, which deletes the object four seconds later.
 */
using UnityEngine;

public class Aircraft : MonoBehaviour {
public Transform player;

public float moveSpeed=12;
public float lifeValue=100;
public int giveScore=50;
public int giveCoins=100;

public float defenseValue ;	//방어력

public GameObject[] parts;

protected bool bDestroy;	//파괴되었는지 여부 

protected bool bDie;



	Vector3 vrg;

	float zValue;	//z축 기울기 


	float preDistance=1000;

	void Awake(){

		//방어력계산 

		defenseValue=PlaneManager.wave*0.05f;

		// Defense grows 0.05 per wave and is capped, so wave 10 gives 0.5, and wave 13 or later
		// gives 0.65, leaving at least 35% of each hit.
		if(defenseValue>=0.65f){

			defenseValue=0.65f;

		}


	}

	void Update(){

		FlightAi();

		transform.Translate(Vector3.forward * Time.deltaTime * moveSpeed);
	}

	/// <summary>
	/// 항공기 적AI
	/// </summary>
	public void FlightAi(){

		if(bDestroy){	//파괴되었으면 종료 
			return;	
		}
		
		if(player==null){
			player=GameObject.FindGameObjectWithTag("Player").transform;
		}

		if(transform.position.y<=-10){

				DestroyPlane();

		}




		vrg=player.position;

		vrg.y=transform.position.y;

		

		// The player's height is replaced by this plane's, so only horizontal distance counts.
		float dist=Vector3.Distance(transform.position, vrg);



		// A turn starts only if the gap widened since last frame and exceeds 50. Otherwise, when
		// within 25 or not turning, the bank eases back: from -10 it rises 3 per second, and from
		// -2 up it snaps to 0.
		if((preDistance-dist)<0 && dist>50){	//멀어질때 

			bRotate=true;
		}
		else {


		if((dist<25 || bRotate==false) ){	//가까워 졌거나 회전하지 않았을때 

				vrg=transform.eulerAngles;

				if(zValue>=-2){	//최소 한으로
					zValue=0;
				}
				else {
					zValue+=3*Time.deltaTime;
				}


				vrg.z=zValue;

				vrg.x=0;

				transform.eulerAngles=vrg;

				bRotate=false;

		}

		}

	preDistance=dist;


		

		if(bRotate){	//함수 호출 

			// bRotate stays true only while the heading is still changing.
			bRotate=RotateTowardPlayer();

		}




	}
	
	private bool bRotate;
	
	public bool RotateTowardPlayer(){

		


		if(player==null){
			player=GameObject.FindGameObjectWithTag("Player").transform;
		}

		Vector3 targetDir= player.position-transform.position;

		targetDir.y=0;
		
		Quaternion newRotation=Quaternion.LookRotation(targetDir, Vector3.up);
		
		vrg=transform.eulerAngles;
		// Each frame covers 0.3*deltaTime of the remaining rotation; the yaw before and after
		// shows whether the turn continues.
		transform.rotation=Quaternion.Slerp(transform.rotation, newRotation, Time.deltaTime*0.3f);

		vrg=vrg-transform.eulerAngles;


		if(Mathf.Abs(vrg.y)!=0){

			vrg=transform.eulerAngles;



			if(zValue<=-20){
				zValue=-20;
			}
			else {

				// Bank deepens 10 degrees per second down to -20.
				zValue-=10*Time.deltaTime;
			}
			
			
			vrg.z=zValue;
			
			vrg.x=0;
			
			transform.eulerAngles=vrg;

			return true;

		}
	
		return false;
	}




	public GameObject destroyExplosion;


	void	OnCollisionEnter(Collision collision){
	
		if(bDestroy){	//파괴됐으면 다음것 실행 제외 

			return;
		}

		if(collision.collider.tag=="Scene"){	//바닥에 부딪쳤을때

			DestroyPlane();
			DestroyBlowUp();
		}


		if(collision.collider.tag=="Plane"){	//비행기끼리 충돌했을때 
			
			// With life at zero, ApplyDamage skips the damage branch and goes straight to the kill
			// payout.
			lifeValue=0;
			ApplyDamage();
		}




	}

	
	
	public void	 ApplyDamage(){
		
		if(lifeValue>0){

			// A gun power of 20 at defense 0.5 removes 10 life.
			lifeValue-=GameData.gunsAttackPower[GameData.curSelectedGun]*(1-defenseValue);	//무기 공격력만큼 데미지 
			
			if(lifeValue<0){
				
				lifeValue=0;
			}
			
			// Life 100 sends 1.0, so the bar is a fraction of 100.
			Messenger<float>.Broadcast("showEnemyBlood",lifeValue*0.01f);	//생명바 조절 

			if(lifeValue<=50 && smoke.active==false){	//연기 다 

				smoke.gameObject.SetActiveRecursively(true);
			}
		}


		// bDie limits the payout to one time, even if more hits arrive.
		if(lifeValue<=0 && bDie==false){
			//적기 파괴되었음 
			bDie=true;




			GameData.score+=giveScore;


			GameData.shotdown++;	//격추수 증가 


			GameData.coinCount+=giveCoins;	//모우드 코인 


			
			Messenger.Broadcast("updatePlayData");



			Messenger<string>.Broadcast("showMoveUpMsg","+"+giveCoins+" coins");

			Messenger.Broadcast("PlayMoneyTake");





			// The mesh collider is swapped for a box collider, and gravity is enabled on the body
			// and every part, so the wreck falls until it hits "Scene".
			Destroy(GetComponent("MeshCollider"));
			
			

			Rigidbody rrg=GetComponent<Rigidbody>();
			
			rrg.useGravity=true;

			foreach(GameObject pt in parts){

				rrg=pt.GetComponent<Rigidbody>();
				
				rrg.useGravity=true;

			}

			gameObject.AddComponent("BoxCollider");



			
		}
		
	}
	
	private void	DestroyPlane(){	//적기 파괴 

		bDestroy=true;
		
		smoke.gameObject.SetActiveRecursively(false);	//파티클 해제 


		SendMessage("StopFlight");

		BroadcastMessage("StopRotate",SendMessageOptions.DontRequireReceiver);

		
		moveSpeed=0;
		
		// Plane collisions check the tag "Plane", so the retagged wreck no longer matches.
		this.gameObject.tag="PlaneDestroy";	//거리 0 이 안되게 태그 변경 
		
		
		PlaneManager.bTestMakePlane=true;	//강제로 항공기 만들기 
		
		// DestroyFlight removes the object four seconds later.
		Invoke("DestroyFlight",4);
		
	}

	public GameObject smoke;
	
	public 	 void DestroyBlowUp(){
	
		
		Messenger.Broadcast("PlayPlaneExplosion");
		Instantiate(destroyExplosion, transform.position,Quaternion.identity);


		
		foreach(GameObject prt in parts){
			
			
			BoxCollider box;
			
			box=prt.GetComponent<BoxCollider>();
			
			box.enabled=true;

			//중심 점으로부터의 벡터 구하기 

			Vector3 vec=Vector3.Normalize(prt.transform.position-transform.position);


			//크기가 큰 쪽 찾기
			if(Mathf.Abs(vec.z)>Mathf.Abs(vec.x)){

				vec.y=Mathf.Abs(vec.z);

			}
			else {

				vec.y=Mathf.Abs(vec.x);
			}


			Rigidbody rrg=prt.GetComponent<Rigidbody>();
			
			rrg.useGravity=true;

			// A part's y becomes the larger of its horizontal components, so one at (0,0,1) gets
			// (0,1,1) and is pushed up and outward with 5000 times that vector.
			prt.rigidbody.AddForce(vec*500*10);
			

		}
	}
	
	public void DestroyFlight(){	//적기 삭제 
		
		DestroyObject(gameObject);
		

		
	}
}
