/*
 * Checks the footprint ring mesh, its effect and animation components, the path mesh laid over
 * colliders, and the node conditions that pick tagged objects by range, view and line of sight,
 * pick bounced balls on the nav mesh, and answer trigger events. Scenes are built from bare game
 * objects with the helpers below. The code is then driven by direct calls, stepped frames or sent
 * messages.
 */
using System.Collections.Generic;
using EvnoMex.NodeCanvas.Conditions;
using NodeCanvas.Variables;
using UnityEngine;
using Xunit;

namespace EvnoMex.Tests
{
	public class FootprintAndSightTests : EngineTest
	{
		/// <summary>
		/// Compares by distance within 0.001, since mesh and projection results are float sums that
		/// seldom match exactly; the message shows both vectors.
		/// </summary>
		static void Near(Vector3 expected, Vector3 actual)
		{
			Assert.True((expected - actual).magnitude < 0.001f, "expected " + expected + ", was " + actual);
		}

		static GameObject Place(string name, Vector3 position, string tag = "Untagged")
		{
			var go = new GameObject(name);
			go.transform.position = position;
			go.tag = tag;
			return go;
		}

		/// <summary>
		/// Only the size is set, so the box stays centred on the object's position; the ground,
		/// platform, wall and pillar below rely on that.
		/// </summary>
		static GameObject Box(string name, Vector3 position, Vector3 size)
		{
			GameObject go = Place(name, position);
			go.AddComponent<BoxCollider>().size = size;
			return go;
		}

		/// <summary>
		/// A person is a tagged object with a default sphere collider, which the trigger test also
		/// hands to OnTriggerEnter and OnTriggerExit.
		/// </summary>
		static GameObject Person(string name, Vector3 position, string tag)
		{
			GameObject go = Place(name, position, tag);
			go.AddComponent<SphereCollider>();
			return go;
		}

		[Fact]
		public void FootprintMeshIsAClosedRoundedStripWithWholeTextureRepeats()
		{
			// A 6 by 6 outline with corners of radius 1.5 puts the first arc's centre at 6 / 2 -
			// 1.5 = 1.5. The 0.75 band puts the outer and inner points 0.375 either side of the
			// radius, at 1.875 and 1.125. Fifty vertices are 25 outer and inner pairs, and 48
			// triangles are two for each of the 24 quads between them.
			Mesh mesh = FootprintMeshGenerator.MakeFootprintMesh(6f, 6f, 1.5f, 0.75f, 6, 0.3f);

			Assert.Equal(50, mesh.vertices.Length);
			Assert.Equal(50, mesh.uv.Length);
			Assert.Equal(48 * 3, mesh.triangles.Length);
			// Outer and inner ring start on the first arc, centred at (1.5, 0, 1.5).
			Near(new Vector3(1.5f + 1.875f, 0, 1.5f), mesh.vertices[0]);
			Near(new Vector3(1.5f + 1.125f, 0, 1.5f), mesh.vertices[1]);
			// Vertex 12, the outer point of the seventh pair, lies 1.875 along z from the second
			// arc's centre at (-1.5, 0, 1.5).
			Near(new Vector3(-1.5f, 0, 1.5f + 1.875f), mesh.vertices[12]);
			// The last pair sits on the first pair's position to close the loop, and the last
			// triangle joins it to the pair before.
			Near(mesh.vertices[0], mesh.vertices[48]);
			Assert.Equal(new[] { 47, 49, 48 }, new[] { mesh.triangles[141], mesh.triangles[142], mesh.triangles[143] });
			// Loop length 12 + 3 pi = 21.42; x 0.3 rounds to 6 repeats.
			Assert.Equal(0f, mesh.uv[0].y);
			// u is 1 on the inner ring, and v climbs along the loop to the whole repeat count.
			Assert.Equal(1f, mesh.uv[49].x);
			Assert.Equal(6f, mesh.uv[49].y, 4);
		}

		[Fact]
		public void FootprintSmallerThanItsCornersKeepsAShortStraightRun()
		{
			// Here 2 / 2 - 1.5 would put the arc centre at -0.5, past the middle; it sits at 0.05
			// instead, so the arcs keep a short straight run between them.
			Mesh mesh = FootprintMeshGenerator.MakeFootprintMesh(2f, 2f, 1.5f, 0.75f, 6, 0.3f);

			Near(new Vector3(0.05f + 1.875f, 0, 0.05f), mesh.vertices[0]);
		}

		/// <summary>
		/// Registers a prefab under the name FootprintEffectMaterials, through which the effect and
		/// the animation get the shared locked and unlocked materials.
		/// </summary>
		FootprintEffectMaterials RegisterMaterials()
		{
			var prefab = new GameObject("FootprintEffectMaterials");
			var materials = prefab.AddComponent<FootprintEffectMaterials>();
			materials.LockedMaterial = new Material { name = "locked" };
			materials.UnlockedMaterial = new Material { name = "unlocked" };
			Resources.Register("FootprintEffectMaterials", prefab);
			return materials;
		}

		[Fact]
		public void FootprintEffectBuildsItsMeshOnStartAndSwapsLockedMaterial()
		{
			FootprintEffectMaterials materials = RegisterMaterials();
			var go = new GameObject("Footprint", typeof(MeshFilter), typeof(MeshRenderer));
			var effect = go.AddComponent<FootprintEffect>();
			effect.width = 4f;
			effect.radiusScale = 0.5f;

			// Locking swaps the renderer's shared material at once, before any frame has run; the
			// mesh only exists after the first step.
			effect.SetLocked(true);
			Assert.Same(materials.LockedMaterial, go.GetComponent<Renderer>().sharedMaterial);
			Engine.Step(0.1f);
			Mesh mesh = go.GetComponent<MeshFilter>().mesh;
			Assert.Equal(50, mesh.vertices.Length);
			// Radius 0.75 puts the first arc's centre at (4 - 1.5) / 2 = 1.25.
			Near(new Vector3(1.25f + 0.75f + 0.375f, 0, 2.25f), mesh.vertices[0]);
			effect.SetLocked(false);
			Assert.Same(materials.UnlockedMaterial, go.GetComponent<Renderer>().sharedMaterial);
		}

		[Fact]
		public void FootprintAnimationTintsAndScrollsItsMaterialsEachFrameWrappingAtOne()
		{
			FootprintEffectMaterials materials = RegisterMaterials();
			var forward = new GameObject("Forward").AddComponent<FootprintAnimation>();
			forward.material = new Material();
			forward.color = new Color(1f, 0f, 0f, 0.5f);
			var backward = new GameObject("Backward").AddComponent<FootprintAnimation>();
			backward.material = new Material();
			backward.scrollSpeed = -0.3f;

			// The checked offsets fit four moves of 0.3 over five one-second steps, the first step
			// adding none: 3 × 0.3 = 0.9 after four steps.
			for (int i = 0; i < 4; i++)
				Engine.Step(1f);
			Assert.Equal(forward.color, forward.material.color);
			Assert.Equal(0.9f, forward.material.mainTextureOffset.y, 4);
			Engine.Step(1f);
			// 1.2 wrapped to 0.2; a negative speed wraps -0.3 to 0.7, and so on.
			Assert.Equal(0.2f, forward.material.mainTextureOffset.y, 4);
			Assert.Equal(0.8f, backward.material.mainTextureOffset.y, 4);
			// The shared locked material scrolls with each animation in turn, the last one this frame.
			Assert.Equal(0.8f, materials.LockedMaterial.mainTextureOffset.y, 4);
		}

		[Fact]
		public void PathMeshLiesOnTheCollidersBelowThePath()
		{
			// The ground's top is at y 0 (centre -1, height 2). The platform's top is at 0.5
			// (centre 0, height 1), over x from 5 to 10, so path points above it rise to 0.5.
			Box("Ground", new Vector3(0, -1, 0), new Vector3(100, 2, 100));
			Box("Platform", new Vector3(7.5f, 0, 0), new Vector3(5, 1, 20));
			var path = new GameObject("Path");
			path.AddComponent<GoDummyPath>().nodes = new List<Vector3> { new Vector3(0, 0, 0), new Vector3(5.25f, 0, 0), new Vector3(10.5f, 0, 0) };
			var generator = path.AddComponent<PathMeshGenerator>();
			generator.width = 2f;

			// Generating twice still leaves a single child, so a new mesh replaces the previous
			// one instead of adding another.
			generator.GenerateMesh();
			generator.GenerateMesh();

			Assert.Equal(1, path.transform.childCount);
			Vector3[] points = generator.pbMesh.vertices;
			// Length 10.5 gives 10 divisions of 1.05; a quad each, to the path's end: right, left, next right, next left.
			Assert.Equal(40, points.Length);
			Near(new Vector3(0, 0, -1), points[0]);
			Near(new Vector3(0, 0, 1), points[1]);
			Near(new Vector3(1.05f, 0, -1), points[2]);
			// Point 23 is the next-left corner of the sixth quad, at x 6 × 1.05 = 6.3 over the
			// platform, and point 35 at 9.45 is too. The end at 10.5 is past the platform's edge
			// at 10 and drops to the ground.
			Near(new Vector3(6.3f, 0.5f, 1), points[23]);
			Near(new Vector3(9.45f, 0.5f, 1), points[35]);
			Near(new Vector3(10.5f, 0, 1), points[39]);
		}

		[Fact]
		public void ObjectWithinDistanceIsTheTaggedOneInRangeAndView()
		{
			// The looker faces +z. Behind is at its back, Aside is nearly square to its side, Far
			// is past the range of 10 and Other has the wrong tag, which leaves Visitor about 5.1
			// away.
			GameObject looker = Person("Guard", Vector3.zero, "Guard");
			GameObject seen = Person("Visitor", new Vector3(1, 0, 5), "Visitor");
			Person("Behind", new Vector3(0, 0, -3), "Visitor");
			Person("Aside", new Vector3(5, 0, 0.5f), "Visitor");
			Person("Far", new Vector3(0, 0, 12), "Visitor");
			Person("Other", new Vector3(0, 0, 3), "Staff");
			var task = new GetObjectWithinDistance { distance = 10f, targetTag = "Visitor" };

			Assert.True(task.CheckCondition(looker.transform));
			Assert.Same(seen, task.target.value);
			// Filtering by name to the one behind fails, and a failed check clears the target
			// rather than keeping the last one found.
			task.filterByName = true;
			task.targetName = "Behind";
			Assert.False(task.CheckCondition(looker.transform));
			Assert.Null(task.target.value);
		}

		[Fact]
		public void LineOfSightIsBlockedByAColliderInBetween()
		{
			GameObject looker = Person("Guard", Vector3.zero, "Guard");
			GameObject seen = Person("Visitor", new Vector3(0, 0, 5), "Visitor");
			var task = new GetObjectWithinDistance { distance = 10f, targetTag = "Visitor", lineOfSight = true };

			Assert.True(task.CheckCondition(looker.transform));
			Assert.Same(seen, task.target.value);
			Box("Wall", new Vector3(0, 0, 2.5f), new Vector3(4, 3, 0.2f));
			Assert.False(task.CheckCondition(looker.transform));
		}

		[Fact]
		public void ObjectsWithinDistanceListsEveryOneInSight()
		{
			GameObject looker = Person("Guard", Vector3.zero, "Guard");
			// Turning 90 degrees about y makes the looker face +x. A and B are then ahead, Behind
			// is at its back, and Hidden at x 8 sits behind the unit pillar at x 5.
			looker.transform.rotation = Quaternion.Euler(0, 90, 0);
			GameObject a = Person("A", new Vector3(3, 0, 1), "Visitor");
			GameObject b = Person("B", new Vector3(6, 0, -2), "Visitor");
			GameObject hidden = Person("Hidden", new Vector3(8, 0, 0), "Visitor");
			Box("Pillar", new Vector3(5, 0, 0), Vector3.one);
			Person("Behind", new Vector3(-3, 0, 0), "Visitor");
			var task = new GetObjectsWithinDistance { distance = 10f, targetTag = "Visitor", lineOfSight = true };
			// The list starts with the hidden visitor, and the check replaces the list's contents
			// rather than adding to them.
			task.objects = new BBGameObjectList { value = new List<GameObject> { hidden } };

			Assert.True(task.CheckCondition(looker.transform));
			Assert.Equal(new[] { a, b }, task.objects.value);
		}

		static GameObject Ball(Vector3 position, bool bounced)
		{
			GameObject ball = Person("Ball", position, "Ball");
			ball.AddComponent<BallLogic>();
			if (bounced)
				ball.SendMessage("OnCollisionEnter");
			return ball;
		}

		[Fact]
		public void DetectBallPicksABouncedBallNewerThanTheCurrentOne()
		{
			// The nav mesh covers -20 to 20 in x and z at height 0, so the chosen ball's position
			// comes out at y 0.
			NavMesh.Bake(0f, new Rect(-20, -20, 40, 40));
			GameObject player = Person("Player", Vector3.zero, "Player");
			player.AddComponent<NavMeshAgent>();
			GameObject first = Ball(new Vector3(-1, 0.5f, 4), true);
			GameObject second = Ball(new Vector3(1, 0.5f, 6), false);
			Ball(new Vector3(0, 0.5f, -4), true);
			var task = new DetectBall { distance = 10f, ballTag = "Ball" };
			// An id one below the first ball's makes that ball count as newer; the bounced ball
			// behind the player is never chosen here.
			task.currentBallId.value = first.GetComponent<BallLogic>().Id - 1;

			Assert.True(task.CheckCondition(player.transform));
			Assert.Same(first, task.ball.value);
			Near(new Vector3(-1, 0, 4), task.ballPosition.value);
			task.currentBallId.value = first.GetComponent<BallLogic>().Id;
			Assert.False(task.CheckCondition(player.transform));
			second.SendMessage("OnCollisionEnter");
			Assert.True(task.CheckCondition(player.transform));
			Assert.Same(second, task.ball.value);
		}

		[Fact]
		public void BallOffTheNavMeshIsDetectedOnlyWhenTheClosestPointWillDo()
		{
			// This nav mesh spans x -5 to 5 and z -5 to 3, so the ball at z 5 lies off it, and its
			// closest point is (0, 0, 3) on the edge.
			NavMesh.Bake(0f, new Rect(-5, -5, 10, 8));
			GameObject player = Person("Player", Vector3.zero, "Player");
			player.AddComponent<NavMeshAgent>();
			Ball(new Vector3(0, 0.5f, 5), true);
			var task = new DetectBall { distance = 10f, ballTag = "Ball" };

			Assert.True(task.CheckCondition(player.transform));
			Near(new Vector3(0, 0, 3), task.ballPosition.value);
			task.moveClosestValidPosition = false;
			Assert.False(task.CheckCondition(player.transform));
		}

		[Fact]
		public void TriggerTaskAnswersEnterAndExitByTagOrName()
		{
			// The door's box takes the trigger messages, and each condition reads the door through
			// its collider variable. The player matches enter and stay, while the enemy matches
			// neither.
			GameObject door = Box("Door", Vector3.zero, Vector3.one);
			GameObject guard = Place("Guard", Vector3.zero);
			Collider player = Person("Hero", Vector3.zero, "Player").GetComponent<Collider>();
			Collider cat = Person("Cat", Vector3.zero, "Untagged").GetComponent<Collider>();
			Collider enemy = Person("Enemy", Vector3.zero, "Enemy").GetComponent<Collider>();
			var onEnter = new CheckTriggerWithTagsOrNames { collider = new BBGameObject { value = door }, names = "Cat", checkNames = true };
			var onExit = new CheckTriggerWithTagsOrNames { collider = new BBGameObject { value = door }, names = "Cat", checkNames = true, checkType = CheckTriggerWithTagsOrNames.CheckTypes.TriggerExit };
			var stay = new CheckTriggerWithTagsOrNames { collider = new BBGameObject { value = door }, names = "", checkType = CheckTriggerWithTagsOrNames.CheckTypes.TriggerStay };

			Assert.False(onEnter.CheckCondition(guard.transform));
			Assert.False(onExit.CheckCondition(guard.transform));
			Assert.False(stay.CheckCondition(guard.transform));
			door.SendMessage("OnTriggerEnter", enemy);
			Assert.False(onEnter.CheckCondition(guard.transform));
			door.SendMessage("OnTriggerEnter", player);
			Assert.True(onEnter.CheckCondition(guard.transform));
			// An enter answers true once; with no new enter, the next check is false.
			Assert.False(onEnter.CheckCondition(guard.transform));
			Assert.False(onExit.CheckCondition(guard.transform));
			Assert.True(stay.CheckCondition(guard.transform));
			// The cat exits without having entered and still answers the exit check, and stay
			// keeps holding for the player inside.
			door.SendMessage("OnTriggerExit", cat);
			Assert.True(onExit.CheckCondition(guard.transform));
			Assert.True(stay.CheckCondition(guard.transform));
			// The enemy never left, yet stay turns false once the player exits, so stay only
			// counts colliders that match.
			door.SendMessage("OnTriggerExit", player);
			Assert.False(stay.CheckCondition(guard.transform));
		}
	}
}
