/*
 * A wall type that adds nothing and uses GenericWall's behaviour unchanged.
 */
using UnityEngine;

public class StoneWall : GenericWall 
{
}
