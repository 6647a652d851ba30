/*
 * Shows player life and stamina as fill bars driven by two static values, both set to 1 at start.
 * Each frame it reports a loss once power reaches zero and drains stamina while the laser or flash
 * is on. Otherwise stamina refills only when the joystick is idle.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatusBar : MonoBehaviour {
	
	public Image Life;
	
	public Image Stamina;
	
	public static float PlayerStamina ;
	public static float PlayerPower ;
	
	
	void Start () {
		
		Life.fillAmount=Stamina.fillAmount =1;
		PlayerStamina = PlayerPower = 1;

	
	}
	void Update () {

	


			if (PlayerPower <= 0) {

				CanvasManagment.MyCanvas.GamePlay_YouLoss(0);

			}

		float Xmove = UnityStandardAssets.CrossPlatformInput. CrossPlatformInputManager.GetAxis ("Horizontal");
		
		float Ymove = UnityStandardAssets.CrossPlatformInput. CrossPlatformInputManager.GetAxis ("Vertical");
		
		
		
		if (PlayerController.MyPlayer.Laser == true) {
			
			// Because of the else-if, laser and flash together still drain only once per frame; at
			// 0.005 a full bar empties in 200 frames.
			PlayerStamina -= 0.005f ;
			
		} else if (PlayerController.MyPlayer.Flash == true) {
			
			PlayerStamina -= 0.005f ;
			
		} else {
			
			
			if(Ymove==0  && Xmove==0 && PlayerStamina<1){
				
				
				
				PlayerStamina+=0.0001f;}
		}
		
		
		Stamina.fillAmount = PlayerStamina;
		Life.fillAmount = PlayerPower;

	}
}
