/*
 * Rocks its transform about the world X and Z axes, reversing each axis's speed once the angle
 * passes margin degrees on either side of zero. It can also jitter the local position around
 * OriginPositon at a fixed interval. OnDisable puts the position back, but only after
 * SetOriginPositon has been called.
 */
using UnityEngine;

public class Shake : MonoBehaviour
{
    /// <summary>
    /// Degrees per second; Update flips the sign to swing back.
    /// </summary>
    public float z_s_speed = 3f;
    public float x_s_speed = 2f;
    public float margin = 4f;

    /// <summary>
    /// Seconds between position jumps.
    /// </summary>
    public float ShakeDeltaTime = 0.05f;


    public float ShakeX;
    public float ShakeY;
    public Vector3 OriginPositon;

    /// <summary>
    /// Time elapsed since the last position jump.
    /// </summary>
    float _shakeDeltaTime = 0;

    /// <summary>
    /// Only SetOriginPositon sets this; assigning OriginPositon directly does not enable the
    /// restore in OnDisable.
    /// </summary>
    bool _hasSetOriginPosition;

    private void OnDisable()
    {
        if (_hasSetOriginPosition)
            transform.localPosition = OriginPositon;
    }

    public void SetOriginPositon(Vector3 value)
    {
        _hasSetOriginPosition = true;
        this.OriginPositon = value;
    }

    void Update()
    {
        // eulerAngles lie in [0,360), so a positive tilt past margin falls in [margin,180) and a
        // negative one in (180,360-margin]. With margin 4, a z of 5 or 355 flips the speed.
        if (transform.eulerAngles.z >= margin && transform.eulerAngles.z < 180)
        {
            z_s_speed = -z_s_speed;
        }
        else if (transform.eulerAngles.z > 180 && transform.eulerAngles.z <= 360 - margin)
        {
            z_s_speed = -z_s_speed;
        }

        if (transform.eulerAngles.x >= margin && transform.eulerAngles.x < 180)
        {
            x_s_speed = -x_s_speed;
        }
        else if (transform.eulerAngles.x > 180 && transform.eulerAngles.x <= 360 - margin)
        {
            x_s_speed = -x_s_speed;
        }
        transform.Rotate(x_s_speed * Time.deltaTime, 0, z_s_speed * Time.deltaTime, Space.World);

        // Jitter runs only while either amplitude exceeds 0.01. Each jump starts from
        // OriginPositon, so offsets never accumulate.
        if (ShakeX > 0.01f || ShakeY > 0.01f)
        {
            _shakeDeltaTime += Time.deltaTime;
            if (_shakeDeltaTime >= ShakeDeltaTime)
            {
                Vector3 pos = OriginPositon;
                pos.x += Random.Range(-ShakeX, ShakeX);
                pos.y += Random.Range(-ShakeY, ShakeY);
                _shakeDeltaTime = 0;
                transform.localPosition = pos;
            }
        }
    }

}
