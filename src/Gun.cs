using UnityEngine;
public class Gun : MonoBehaviour
{

    public Camera _guiCamera;
    public AudioClip[] _soundShot;
    public AudioClip _genericHit;


    private int _shotCount;
    public int _maxCount = 6;

    /// <summary>
    /// Starts false, so OnTap ignores taps until SetEnabled(true) is called.
    /// </summary>
    private bool _isEnabled;
    // Use this for initialization
    void Awake()
    {
        _shotCount = _maxCount;
    }
    public void SetEnabled(bool enable)
    {
        _isEnabled = enable;
    }
    public void OnTap(Vector3 pos)
    {
        if (!_isEnabled)
        {
            return;
        }
        // A tap whose GUI-camera ray hits any collider is treated as a GUI touch and neither
        // shoots nor plays sound.
        Ray guiRay = _guiCamera.ScreenPointToRay(pos);
        if (Physics.Raycast(guiRay))
        {
            return;
        }
        if (_shotCount > 0)
        {
            Ray ray = Camera.main.ScreenPointToRay(pos);
            RaycastHit[] hits = Physics.RaycastAll(ray);
            if (hits.Length > 0)
            {
                int closestHit = -1;
                float closestDist = 0;

                // Keeps the non-TestLevel hit whose collider transform has the smallest world z,
                // not the nearest ray distance; ties keep the earlier hit, e.g. z values 5, 3, 3
                // pick index 1.
                for (int i = 0; i < hits.Length; i++)
                {
                    if (hits[i].collider.gameObject.name != "TestLevel")
                      {
                         if (closestHit >= 0)
                         {
                             if (!(closestDist > hits[i].collider.transform.position.z))
                             {
                                 continue;
                             }
                         }
                         closestHit = i;
                         closestDist = hits[i].collider.transform.position.z;
                     }
                }
                

                if (closestHit >= 0)
                {

                    var hit = hits[closestHit];



                    // A closest hit without a ShootableBehaviour still wins the search, so it
                    // blocks anything behind it.
                    var shootable = hit.collider.gameObject.GetComponent<ShootableBehaviour>();

                    if (shootable != null)
                    {
                        shootable.GetShot(hit.point);
                    }
                }
            }
            // Plays on every allowed shot, hit or miss; the int overload of Random.Range excludes
            // its upper bound, so the index stays within the array.
            AudioSource.PlayClipAtPoint(_soundShot[Random.Range(0, _soundShot.Length)], Vector3.zero, VolumeControllerBehaviour._soundVolume);
        }
    }
    // Update is called once per frame
    void Update()
    {
    }
}
