using UnityEngine;

/// <summary>
/// The example's level, built in code the way a scene holds it: the player, walls round a room, a
/// plant, a pushable box, the cat and the restart effect.
/// </summary>
public static class Room {
	public const string Name = "room";

	public static void Build() {
		Player(100, 100, 0.5f);
		// Each wall is 16 thick and centred on an edge of a 320 by 240 area. WallLeft at x 0
		// covers x -8 to 8, so the free floor runs from 8 to 312 across and from 8 to 232 up.
		Wall("WallLeft", 0, 120, 16, 240);
		Wall("WallRight", 320, 120, 16, 240);
		Wall("WallBottom", 160, 0, 320, 16);
		Wall("WallTop", 160, 240, 320, 16);
		Plant(150, 100);
		Box(200, 160, Pushable.Sizes.medium);
		Cat(240, 60);
		GameObject restart = Make("RestartEffect", null, 160, 120);
		restart.AddComponent<Animation>();
		Make("LevelRestart", null, 0, 0).AddComponent<LevelRestart>();
		// The music that LevelRestart brings back loops.
		AudioController.GetAudioItem("Vegetable Glimpse Alley").Loop = true;
	}

	public static GameObject Make(string name, Transform parent, float x, float y) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		// The position is set after the parent because setting a parent keeps the world position.
		// In this order, x and y count from the parent.
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	public static BoxCollider AddBox(GameObject go, float width, float height, bool trigger) {
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(width, height, 1);
		box.isTrigger = trigger;
		return box;
	}

	// The raycasters read their markers from the children of the object's first child: two on each
	// side of a box of that half width.
	public static Transform RayPoints(GameObject owner, float half) {
		// Call this before any other child is made, so this object becomes the owner's first
		// child.
		Transform points = Make("RayPoints", owner.transform, 0, 0).transform;
		// With half 8, the ceiling and floor markers sit at x ±6 on y ±8, and the wall markers at
		// x ±8 on y ±6, 2 in from each corner.
		float inset = half - 2;
		Make("LeftCeiling", points, -inset, half).tag = "raycastTop";
		Make("RightCeiling", points, inset, half).tag = "raycastTop";
		Make("LeftFloor", points, -inset, -half).tag = "raycastBottom";
		Make("RightFloor", points, inset, -half).tag = "raycastBottom";
		Make("LeftWallTop", points, -half, inset).tag = "raycastLeft";
		Make("LeftWallBottom", points, -half, -inset).tag = "raycastLeft";
		Make("RightWallTop", points, half, inset).tag = "raycastRight";
		Make("RightWallBottom", points, half, -inset).tag = "raycastRight";
		return points;
	}

	public static GameObject Player(float x, float y, float energy) {
		GameObject player = Make("Player", null, x, y);
		player.tag = "Player";
		Transform points = RayPoints(player, 8);
		PlayerController controller = player.AddComponent<PlayerController>();
		controller.playerSpeed = 60;
		controller.energy = energy;
		controller.energyDrainSpeed = 0.01f;
		controller.maxAnimSpeed = 14;
		controller.facing = Direction.Down;
		SpritePhysics physics = player.AddComponent<SpritePhysics>();
		physics.rayDistance = 2;
		// These names must match the ones made in RayPoints. A missing name gives null, and
		// .gameObject then throws.
		physics.leftFloorStart = points.FindChild("LeftFloor").gameObject;
		physics.rightFloorStart = points.FindChild("RightFloor").gameObject;
		physics.leftCeilingStart = points.FindChild("LeftCeiling").gameObject;
		physics.rightCeilingStart = points.FindChild("RightCeiling").gameObject;
		physics.leftWallTopStart = points.FindChild("LeftWallTop").gameObject;
		physics.leftWallBottomStart = points.FindChild("LeftWallBottom").gameObject;
		physics.rightWallTopStart = points.FindChild("RightWallTop").gameObject;
		physics.rightWallBottomStart = points.FindChild("RightWallBottom").gameObject;
		player.AddComponent<DirectionRaycastingPlayer>().rayDistance = 2;
		player.AddComponent<CalculateVelocity>();
		player.AddComponent<tk2dAnimatedSprite>();
		player.AddComponent<AudioSource>();

		// Three objects carry the Player tag: the root, the 16-wide solid body and the 24-wide
		// trigger. The trigger reaches (24 - 16) / 2 = 4 past the body on each side.
		GameObject position = Make("PlayerPosition", player.transform, 0, 0);
		position.tag = "Player";
		AddBox(position, 16, 16, false);
		GameObject absorbing = Make("EnergyAbsorbing", player.transform, 0, 0);
		absorbing.tag = "Player";
		AddBox(absorbing, 24, 24, true);

		GameObject graphic = Make("AbsorbingGraphic", player.transform, 0, 0);
		graphic.AddComponent<tk2dAnimatedSprite>();
		Animation anim = graphic.AddComponent<Animation>();
		anim["zoomIn"].wrapMode = WrapMode.Once;
		anim["zoomOut"].wrapMode = WrapMode.Once;
		anim["grab_effect"].wrapMode = WrapMode.Loop;
		graphic.AddComponent<EnergyAbsorbing>();
		GameObject ghost = Make("PlayerGhost", player.transform, 0, 0);
		ghost.AddComponent<tk2dAnimatedSprite>();
		ghost.AddComponent<PlayerGhost>();
		GameObject glow = Make("PlayerGlow", player.transform, 0, 0);
		glow.AddComponent<tk2dSprite>();
		glow.AddComponent<PlayerGlow>();
		return player;
	}

	public static GameObject Wall(string name, float x, float y, float width, float height) {
		GameObject wall = Make(name, null, x, y);
		wall.tag = "Walls";
		AddBox(wall, width, height, false);
		return wall;
	}

	// A plant: PlantDead holds the energy, its effect and particle objects stand beside it.
	public static GameObject Plant(float x, float y) {
		GameObject plant = Make("Plant", null, x, y);
		GameObject dead = Make("PlantDead", plant.transform, 0, 0);
		dead.AddComponent<tk2dSprite>();
		AddBox(dead, 16, 16, true);
		dead.AddComponent<EnergyAbsorbDead>();
		Make("EnergyParticlePlayer", plant.transform, -2000, 0);
		Make("EnergyParticleCat", plant.transform, -2000, 0);
		Make("EnergyParticlePosition", plant.transform, -6, 4);
		GameObject effect = Make("EnergyAbsorbEffect", plant.transform, 0, 0);
		effect.AddComponent<tk2dSprite>();
		AddBox(effect, 16, 16, true);
		effect.AddComponent<EnergyAbsorbingEffect>();
		return plant;
	}

	public static GameObject Box(float x, float y, Pushable.Sizes mass) {
		GameObject box = Make("Box", null, x, y);
		box.tag = "Pushable";
		RayPoints(box, 8);
		AddBox(box, 16, 16, false);
		box.AddComponent<DirectionRaycasting>().rayDistance = 6;
		box.AddComponent<Pushable>().objectMass = mass;
		return box;
	}

	// The cat asleep, with the sprites, love effect and energy manager its scripts look up.
	public static GameObject Cat(float x, float y) {
		GameObject cat = Make("Cat", null, x, y);
		cat.tag = "Pushable";
		RayPoints(cat, 8);
		AddBox(cat, 16, 16, false);
		cat.AddComponent<DirectionRaycasting>().rayDistance = 6;
		Pushable push = cat.AddComponent<Pushable>();
		push.isCat = true;
		push.objectMass = Pushable.Sizes.small;
		cat.AddComponent<CalculateVelocity>();
		Cat script = cat.AddComponent<Cat>();
		script.distanceLimit = 24;
		script.catRadius = 40;
		script.maxAnimSpeed = 10;
		script.smoothTime = 1.5f;
		Make("CatSprite", cat.transform, 0, 0).AddComponent<tk2dAnimatedSprite>();
		Make("CatSpriteEnergy", cat.transform, 0, 0).AddComponent<tk2dAnimatedSprite>();
		Make("LoveEffect", cat.transform, 0, 12).AddComponent<MeshRenderer>().enabled = false;
		GameObject energy = Make("CatEnergyManager", cat.transform, 0, 0);
		energy.AddComponent<tk2dSprite>();
		AddBox(energy, 16, 16, true);
		energy.AddComponent<CatEnergyManager>();
		GameObject ghost = Make("CatGhost", cat.transform, 0, 0);
		ghost.AddComponent<tk2dAnimatedSprite>();
		ghost.AddComponent<CatGhost>().oppacityLimit = 0.4f;
		AddBox(Make("CatEnergyAbsorbing", cat.transform, 0, 0), 16, 16, true);
		GameObject glow = Make("CatAbsorbingGraphic", cat.transform, 0, 0);
		glow.AddComponent<tk2dAnimatedSprite>();
		glow.AddComponent<Animation>();
		glow.AddComponent<EnergyAbsorbingCat>();
		GameObject effect = Make("CatAbsorbEffect", cat.transform, 0, 0);
		effect.AddComponent<tk2dSprite>();
		AddBox(effect, 16, 16, true);
		EnergyAbsorbingEffectCat effectScript = effect.AddComponent<EnergyAbsorbingEffectCat>();
		// The effect is given the energy manager made above and its own particle child, which sits
		// 4 left of and 4 above the effect.
		effectScript.energyAbsorb = energy;
		effectScript.particleEngine = Make("CatEnergyParticle", effect.transform, -4, 4);
		return cat;
	}
}
