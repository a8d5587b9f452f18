using UnityEngine;

public class SpeedDisplay : MonoBehaviour {
	
	public TextMesh display;
	public TextMesh unitsDisplay;
	
	private Drivetrain target;
	private float lastSpeed;
	private float currentSpeed;
	
	private float speedFactor;
	
	public void SetTarget(Drivetrain newTarget)
	{
		target = newTarget;
		
		bool isKph = Options.SpeedUnits == SpeedDisplayUnits.KPH;
		unitsDisplay.text = isKph? "KMH":"MPH";
		// The factor turns the drivetrain display speed into the chosen unit; the two factors
		// differ by 2 / 1.2430081, about 1.609.
		speedFactor = isKph? 2f : 1.2430081f;
		Refresh();
		lastSpeed = currentSpeed = target.GetDisplaySpeed() * speedFactor;
		
		
	}
	
	public void Refresh()
	{
		currentSpeed = target.GetDisplaySpeed() * speedFactor;
		// Smooths the reading toward the real speed; only the shown value is truncated to a whole
		// number, so small steps still add up.
		float speedToDisplay = Mathf.Lerp(lastSpeed, currentSpeed, Time.deltaTime*2);
		lastSpeed = speedToDisplay;
		display.text = ((int)speedToDisplay).ToString();
	}
}
