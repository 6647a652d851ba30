using UnityEngine;

public class TouchInput : MonoBehaviour {

	public static float xValue;
	public static float yValue;
	int MyTouch; 

	// Use this for initialization
	void Start () {
		MyTouch= -1;


	}
	
	// Update is called once per frame
	void Update () {
	
	

		// A new touch is adopted only while none is tracked, and it must begin between x 350 and
		// 850 pixels.
		if( Input.touchCount >0 && MyTouch==-1){

			for(int i=0;i<Input.touches.Length;i++){
				
				if(Input.GetTouch(i).phase==TouchPhase.Began){
					if(Input.GetTouch(i).position.x>350){

						if(Input.GetTouch(i).position.x<850){
							
							MyTouch = Input.GetTouch(i).fingerId ;
							
						}}

				}

			}

		}
		// MyTouch holds the finger's id, since its index shifts when an earlier finger lifts.
		int index = -1;
		for(int i=0;i<Input.touchCount;i++){
			if(Input.GetTouch(i).fingerId==MyTouch){
				index = i;
			}
		}
		if(MyTouch!=-1){

			if(index==-1 || Input.GetTouch(index).phase==TouchPhase.Ended || Input.GetTouch(index).phase==TouchPhase.Canceled){

				MyTouch=-1;
			}

		}


		// With no tracked touch, both deltas read zero, so the drag input stops.
		if (MyTouch != -1) {

			xValue = Input.GetTouch (index).deltaPosition.x;
			yValue = Input.GetTouch (index).deltaPosition.y;
		} else {
			xValue = 0;
			yValue = 0;
		}

	}
}
