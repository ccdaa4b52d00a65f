// Stand-in for the car controller asset (RCC): the controller's speed, set by the host, and its
// control switched on and off by getting in and out; the dashboard follows one controller.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
	public float speed;
	public bool canControl;
}

public class RCC_DashboardInputs : MonoBehaviour
{
	public RCC_CarControllerV3 currentCarController;
}

public class RCCEnterExitCar : MonoBehaviour
{
	public void GetIn() => GetComponent<RCC_CarControllerV3>().canControl = true;

	public void GetOut() => GetComponent<RCC_CarControllerV3>().canControl = false;
}
