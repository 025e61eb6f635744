using UnityEngine;


/*! \file 
 */
/*! \brief Vector utility functions.
 * */
public class VectorMath
{
    public VectorMath()
    { }

    /*! \brief Point at a given distance from the target in the direction of the position.
        * \param[in] position The position that gives the direction.
        * \param[in] target The target the distance is measured from.
        * \param[in] distance The distance from the target.
        * \param[in] clamp If set, the distance is clamped between zero and the distance between position and target.
        * \return The new position.
        */
    public static Vector3 GetPositionFromTarget(Vector3 position, Vector3 target, float distance, bool clamp=false) {
		Vector3 relative = position - target;
		Vector3 dir = relative.normalized;
		if(clamp){
			distance = Mathf.Clamp(distance, 0.0f, relative.magnitude);
		}
		return target + dir * distance;
	}
}
