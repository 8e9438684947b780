/*
 * Fades out and destroys a skid-mark object once it has been detached from its parent. A Start
 * coroutine checks once a second for a null parent, then keeps the current material colour, waits
 * persistTime and lowers its alpha linearly over fadeDuration before destroying the object.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
/////////////////////////////////////////////////////////////////////////////////
//
//    This script is used to create skid trails for a specific wheel
//
/////////////////////////////////////////////////////////////////////////////////

public class SkidTrail : MonoBehaviour
{
    [SerializeField] private float persistTime;
    [SerializeField] private float fadeDuration;

    private float startAlpha;

    private IEnumerator  Start() 
    {
        while( true )
        {  
            yield return new WaitForSeconds( 1.0f );

            // The trail stays while it is still parented, and the check runs only once a second,
            // so the fade can start up to a second after detaching.
            if( transform.parent == null )
            {
                var startCol = renderer.material.color;
                yield return new WaitForSeconds( persistTime);

                var t = Time.time;
                while( Time.time < t + fadeDuration )
                {
                    // i goes from 0 to 1 over the fade, so with a fadeDuration of 2, one second in
                    // gives i = 0.5 and halves the starting alpha.
                    var i = Mathf.InverseLerp( t, t + fadeDuration, Time.time );
                    renderer.material.color = startCol * new Color( 1f, 1f, 1f, 1f - i );
                    yield return null;
                }

                Destroy( gameObject );
            }
        }
    }
}
