/*
 * Each physics step, each of the first four wheels is checked for ground contact. On a collider
 * tagged "Street", the wheel gets a dust particle object, parented to it and tinted by the
 * "Ground" setting, which emits only while the vehicle moves. On other ground, that wheel's
 * emission stops. Start caches the vehicle controller that FixedUpdate reads.
 */
using UnityEngine;

public class ParticleEmitter : MonoBehaviour {
    //Game object for particles
    public CarParticles carParticles;
    public WheelComponent[] wheels;
    /// <summary>
    /// One slot per wheel, matching the wheels index; it stays null until that wheel first touches
    /// a street.
    /// </summary>
    private GameObject[] Particle = new GameObject[4];
    RCC_CarControllerV3 vehicle;
    private void Start()
    {
        vehicle = gameObject.GetComponent<RCC_CarControllerV3>();
    }
    void FixedUpdate () {
        // The wheels array needs at least four entries; any extra entries are ignored.
        for (int i = 0; i < 4; i++)
        {
            WheelComponent item = wheels[i];
            WheelHit hit;
            // While the wheel is in the air nothing changes, so emission keeps its last state.
            if (item.collider.GetGroundHit(out hit))
            {
                
                if (hit.collider.tag.Equals("Street"))
                {
                    
                    if (carParticles.brakeParticlePerfab)
                    {
                        if (Particle[i] == null)
                        {
                            Debug.Log(item.collider.name);
                            Particle[i] = Instantiate(carParticles.brakeParticlePerfab, item.wheel.position, Quaternion.identity);
                            Particle[i].name = "WheelParticle" + i;
                            Particle[i].transform.parent = item.wheel;
                        }
                        // Any value other than 2, including 0 when the key is unset, gives the
                        // sandy tint.
                        if (PlayerPrefs.GetInt("Ground") != 2)
                        {
                            Particle[i].GetComponent<ParticleSystem>().startColor = new Color32(206, 161, 62, 200);
                        }
                        else
                        {
                            Particle[i].GetComponent<ParticleSystem>().startColor = Color.white;
                        }
                        // For example, a speed of 0.5 pauses emission and a speed of 1 enables it.
                        if (vehicle.speed<1)
                        {
                            Particle[i].GetComponent<ParticleSystem>().enableEmission = false;
                        }
                        else
                        {
                            Particle[i].GetComponent<ParticleSystem>().enableEmission = true;
                        }
                        
                    }
                }
                else if (Particle[i] != null)
                {
                    Particle[i].GetComponent<ParticleSystem>().enableEmission = false;
                }
            }
        }
    }
    [System.Serializable]
    public class CarParticles
    {
        //Game object for particle systems for wheel
        public GameObject brakeParticlePerfab;
    }

    /// <summary>
    /// Pairs the visible wheel transform with its physics collider.
    /// </summary>
    [System.Serializable]
    public class WheelComponent
    {
        // wheel transform
        public Transform wheel;
        //wheel collider
        public WheelCollider collider;
    }
}
