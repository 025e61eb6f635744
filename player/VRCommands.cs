using UnityEngine;

namespace Player
{
	/// The VR device's part: the head turned towards an object, the Cardboard viewer's trigger.
	public static class VRCommands
	{
		/// Turns the device's head so that the VR camera looks at the object.
		[Command("look")]
		static void Look(Session s, string args)
		{
			GameObject g = Commands.Find(args);
			StereoController controller = Cardboard.Controller;
			if (controller == null || controller.Head == null) throw new System.ArgumentException("no VR camera");
			CardboardHead head = controller.Head;
			Transform frame = head.target != null ? head.target : head.transform.parent;
			Quaternion look = Quaternion.LookRotation(g.transform.position - controller.cam.transform.position);
			Cardboard.DeviceOrientation = frame == null ? look : Quaternion.Inverse(frame.rotation) * look;
			s.Print("looking at " + Commands.PathOf(g));
			s.Frames(1);
		}

		/// Pulls the Cardboard viewer's trigger.
		[Command("trigger")]
		static void Trigger(Session s, string args)
		{
			Cardboard.PullTrigger();
			s.Print("trigger");
			s.Frames(1);
		}
	}
}
