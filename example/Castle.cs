using UnityEngine;

public static partial class Levels
{
	// The opening cutscene: the warrior runs up to the castle along z, the camera visits its stops
	// (about 600 frames in all), then the warrior charges on. The stone monster paces by the gate.
	static void Castle()
	{
		CastleCutSceen scene = Add<CastleCutSceen>(Make("CastleCutSceen", Vector3.zero));

		scene.spartanWarrior = Make("spartanWarrior", new Vector3(0, 0, 0));
		Clips(scene.spartanWarrior, "run", "salute", "idle", "charge");
		// 15 units at 0.15 a frame: Begin lasts about 100 frames.
		scene.spartanFinalDestination = Make("spartanFinalDestination", new Vector3(0, 0, 15));
		// 10 units at 0.25: KingCharge lasts 40 frames.
		scene.spartanChargeDestination = Make("spartanChargeDestination", new Vector3(0, 0, 25));

		GameObject view = Make("Main Camera", new Vector3(3, 3, -6));
		scene.cameraObj = Add<Camera>(view);
		Add<AudioListener>(view);

		// The camera follows the run, rises over the castle (x and y checked), comes down by the
		// warrior, then creeps 1.5 units (100 frames at 0.015) towards the mage.
		scene.cameraDestination_1 = Make("cameraDestination_1", new Vector3(4, 3, 8));
		scene.cameraDestination_2 = Make("cameraDestination_2", new Vector3(3, 5, 12));
		scene.cameraDestination_3 = Make("cameraDestination_3", new Vector3(2, 2, 14));
		scene.cameraDestination_3.transform.rotation = Quaternion.Euler(5, 0, 0);
		scene.cameraDestination_4 = Make("cameraDestination_4", new Vector3(2, 2, 15.5f));
		// From the castle side, looking back at the warrior while the king speaks (1.5 units).
		scene.cameraDestination_5 = Make("cameraDestination_5", new Vector3(-2, 2, 20));
		scene.cameraDestination_5.transform.rotation = Quaternion.Euler(10, 180, 0);
		scene.cameraDestination_6 = Make("cameraDestination_6", new Vector3(-2, 2, 18.5f));
		scene.cameraDestination_final = Make("cameraDestination_final", new Vector3(-4, 3, 28));

		// Two units apart along x: about 127 frames a leg at 0.015.
		scene.stoneManStart = Make("stoneManStart", new Vector3(3, 0, 21));
		scene.stoneManEnd = Make("stoneManEnd", new Vector3(5, 0, 21));
		scene.stoneMonster = Make("stoneMonster", scene.stoneManStart.transform.position);
		scene.stoneMonster.transform.LookAt(scene.stoneManEnd.transform.position);
		Clips(scene.stoneMonster, "walk");

		scene.worldLight = Add<Light>(Make("World Light", new Vector3(0, 10, 0)));
		scene.worldLight.intensity = 1;
	}
}
