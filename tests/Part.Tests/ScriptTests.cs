/*
 * Runs each menu and scene script alone on its own GameObject under the Host test harness. Load
 * resets the scene, sets the screen size and adds the script with its serialized fields given as
 * name and value pairs; Draw runs one frame and copies the controls drawn; Outcome reads what the
 * frame did. ClickEachButton draws once to find the buttons, then reloads the script for each one
 * so a click's outcome never carries into the next. The tests check button layout at two screen
 * sizes, what clicks, Escape and timers load or open, window toggles, muting, render queues and
 * the Triangles mesh cache.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's scene, time and input are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Part.Tests
{
	/// <summary>
	/// Each script on a GameObject of its own, its serialized fields set, woken and stepped as the engine would.
	/// </summary>
	public class ScriptTests
	{
		/// <summary>
		/// Host.Reset comes first so each load starts from an empty scene; the GameObject takes the
		/// script's type name.
		/// </summary>
		private static Component Load(Type script, int width, int height, params object[] fields)
		{
			Host.Reset();
			Host.SetScreen(width, height);
			return Host.Add(new GameObject(script.Name), script, fields);
		}

		private static List<Host.Control> Draw(Type script, int width, int height, params object[] fields)
		{
			Load(script, width, height, fields);
			Host.Frame();
			// Copied, since Host.Drawn is refilled by the next frame.
			return new List<Host.Control>(Host.Drawn);
		}

		/// <summary>
		/// What a frame led to: an address opened, quit, a level loaded by name or "#" index, or null.
		/// </summary>
		private static string Outcome()
		{
			// Quit is checked first, then an opened address, then a level name, then a level index
			// written as # and the number; a negative index means nothing was loaded.
			if(Host.QuitCalled)
			{
				return "quit";
			}
			return Host.OpenedURL ?? Application.loadedLevelName ?? (Application.loadedLevel >= 0 ? "#" + Application.loadedLevel : null);
		}

		/// <summary>
		/// The outcome of a click in the middle of each button the script draws, each on a fresh screen.
		/// </summary>
		private static string[] ClickEachButton(Type script, int width, int height, params object[] fields)
		{
			List<string> outcomes = new List<string>();
			foreach(Host.Control button in Draw(script, width, height, fields).Where(delegate(Host.Control c) { return c.Kind == "Button"; }))
			{
				Load(script, width, height, fields);
				// Clicks the button's centre; the frame after the click is the one in which the
				// script handles it.
				Host.Click(button.Rect.x + button.Rect.width / 2, button.Rect.y + button.Rect.height / 2);
				Host.Frame();
				outcomes.Add(Outcome());
			}
			return outcomes.ToArray();
		}

		[Theory]
		[InlineData(typeof(Guitexturclick), "Level|Help")]
		[InlineData(typeof(bm), "Level|Help")]
		[InlineData(typeof(Guitexturclick1), "Settings|quit")]
		[InlineData(typeof(bn), "Settings|quit")]
		[InlineData(typeof(Guitexturclick2), "Championship|FreeDriveMenue")]
		[InlineData(typeof(bo), "Championship|FreeDriveMenue")]
		[InlineData(typeof(Guitexturclick3), "1|2|3|4|5|6|7|8|9|10|Championship2", "1|1|3|4|5|6|7|8|9|10|Championship2")]
		[InlineData(typeof(Guitexturclick4), "11|12|13|14|15|16|17|18|19|20|Championship", "11|11|13|14|15|16|17|18|19|20|Championship")]
		[InlineData(typeof(Guitexturclick5), "Track1|Track2|Track3")]
		[InlineData(typeof(Settings), "Settings")]
		[InlineData(typeof(Tutorial), "menutut|Gametut")]
		[InlineData(typeof(Wintomenu), "Menü|Settings")]
		[InlineData(typeof(backforward), "Menü")]
		[InlineData(typeof(menuortut), "Tutorial|menü")]
		public void Screen_scaled_buttons_load_their_level_where_the_screen_places_them(Type script, string levels, string overlapped = null)
		{
			Assert.Equal(levels.Split('|'), ClickEachButton(script, 1280, 720));
			// Where the wider first button covers the middle of the second, the first one drawn takes the click.
			Assert.Equal((overlapped ?? levels).Split('|'), ClickEachButton(script, 800, 600, "Season_01Width", 150f));

			// x = (Screen.width - width) * factor: the same factor at both sizes.
			List<Host.Control> wide = Draw(script, 1280, 720);
			List<Host.Control> small = Draw(script, 800, 600, "Season_01Width", 150f, "Season_01Height", 50f);
			Assert.Equal(new Rect(small[0].Rect.x, small[0].Rect.y, 150, 50), small[0].Rect);
			// The divisors take a 100 × 100 button at 1280 × 720 (1180 and 620 left over) and the
			// 150 × 50 one at 800 × 600 (650 and 550), and the factors must agree to 3 places.
			Assert.Equal(wide[0].Rect.x / 1180, small[0].Rect.x / 650, 3);
			Assert.Equal(wide[0].Rect.y / 620, small[0].Rect.y / 550, 3);

			// The bottom-right pixel lies under no button, so a click there must do nothing.
			Load(script, 800, 600);
			Host.Click(799, 599);
			Host.Frame();
			Assert.Null(Outcome());
		}

		[Theory]
		[InlineData(typeof(Button), "Game", "LoadLevel", "Game")]
		[InlineData(typeof(OpenURL), "http://localhost/news", "URL", "http://localhost/news")]
		[InlineData(typeof(Download), "http://jalranor.example/main.9.", null, null)]
		[InlineData(typeof(Button1), null, null, null)]
		public void Fraction_of_screen_buttons_load_or_open_what_they_are_set_to(Type script, string outcome, string field, string value)
		{
			// Position as fractions of the screen: at 1000 × 500, (0.1, 0.2, 0.1, 0.05) gives
			// (100, 100, 100, 50).
			object[] fields = field == null ? new object[] { "btnPosition", new Rect(0.1f, 0.2f, 0.1f, 0.05f) }
				: new object[] { "btnPosition", new Rect(0.1f, 0.2f, 0.1f, 0.05f), field, value };

			Assert.Equal(new Rect(100, 100, 100, 50), Draw(script, 1000, 500, fields).Single().Rect);
			// Null outcomes are swapped for - so a script expected to do nothing passes only when
			// it does nothing; addresses are matched by prefix.
			Assert.StartsWith(outcome ?? "-", ClickEachButton(script, 1000, 500, fields).Single() ?? "-");
		}

		[Theory]
		[InlineData(typeof(Email), "mailto:support@examplestudio.example")]
		[InlineData(typeof(Facebooktweet), "https://www.facebook.com/|https://twitter.com/")]
		[InlineData(typeof(downloadertointro), "http://jalranor.example/main.6.")]
		[InlineData(typeof(Versioninfo1), "-|https://play.google.com/store/apps/details|https://play.google.com/store/apps/developer|http://jalranor.example/")]
		public void Address_buttons_open_their_address(Type script, string addresses)
		{
			string[] opened = ClickEachButton(script, 1280, 720);
			string[] expected = addresses.Split('|');

			// Every button drawn is clicked, so the counts must match; - in the expected list
			// marks a button whose click leaves no outcome, and each address is matched as a
			// prefix.
			Assert.Equal(expected.Length, opened.Length);
			for(int i = 0; i < expected.Length; i++)
			{
				Assert.StartsWith(expected[i], opened[i] ?? "-");
			}
		}

		public static IEnumerable<object[]> SceneNumberButtons()
		{
			// One test case for each type in the scripts' assembly whose name starts with
			// Menubeta.
			return typeof(Back).Assembly.GetTypes().Where(delegate(Type t) { return t.Name.StartsWith("Menubeta"); }).Select(delegate(Type t) { return new object[] { t }; });
		}

		[Theory]
		[MemberData(nameof(SceneNumberButtons))]
		public void Scene_number_buttons_load_the_scene_they_name(Type script)
		{
			Host.Control button = Draw(script, 1280, 720).Single();

			// The single button's label is Scene followed by a number, and the click must load
			// that scene index: Scene 4 gives #4.
			Assert.Equal(new[] { "#" + button.Text.Substring("Scene ".Length) }, ClickEachButton(script, 1280, 720));
		}

		[Theory]
		[InlineData(typeof(Back), "Options", "Level", "Options")]
		[InlineData(typeof(back), "menumain", null, null)]
		[InlineData(typeof(back1), "Startgame", null, null)]
		[InlineData(typeof(back2), "Championship2", null, null)]
		[InlineData(typeof(back3), "Championship", null, null)]
		[InlineData(typeof(back4), "Menue", null, null)]
		[InlineData(typeof(back5), "Menue", null, null)]
		[InlineData(typeof(back6), "Menue", null, null)]
		[InlineData(typeof(back7), "Startgame", null, null)]
		[InlineData(typeof(back8), "Startgame", null, null)]
		[InlineData(typeof(back9), "Championship", null, null)]
		[InlineData(typeof(bp), "menumain", null, null)]
		[InlineData(typeof(Quit), "quit", null, null)]
		public void Escape_goes_back_and_no_key_does_nothing(Type script, string outcome, string field, string value)
		{
			// Only Back takes a field, its Level set to Options.
			object[] fields = field == null ? new object[0] : new object[] { field, value };

			Load(script, 1280, 720, fields);
			Host.Frame();
			// A frame with no key pressed must do nothing before Escape is tried.
			Assert.Null(Outcome());
			Host.Press(KeyCode.Escape);
			Host.Frame();
			Assert.Equal(outcome, Outcome());
		}

		[Theory]
		[InlineData(typeof(Intro2), 0, "Level")]
		[InlineData(typeof(Intro3), 0, "Credits")]
		[InlineData(typeof(Intro4), 0, "menumain")]
		[InlineData(typeof(Intro5), 1, "1")]
		[InlineData(typeof(Intro6), 0, "2")]
		[InlineData(typeof(Intro7), 0, "3")]
		[InlineData(typeof(Intro8), 0, "4")]
		[InlineData(typeof(Intro9), 0, "5")]
		[InlineData(typeof(Intro12), 0, "8")]
		[InlineData(typeof(Intro13), 0, "9")]
		[InlineData(typeof(Intro14), 0, "10")]
		[InlineData(typeof(Intro15), 0, "11")]
		[InlineData(typeof(Intro16), 0, "12")]
		[InlineData(typeof(Intro17), 0, "13")]
		[InlineData(typeof(Intro18), 0, "14")]
		[InlineData(typeof(Intro19), 2, "15")]
		[InlineData(typeof(Intro20), 0, "16")]
		[InlineData(typeof(Intro21), 0, "17")]
		[InlineData(typeof(Intro22), 0, "18")]
		[InlineData(typeof(Intro23), 0, "19")]
		[InlineData(typeof(Intro24), 0, "20")]
		[InlineData(typeof(Intro25), 0, "menumain")]
		[InlineData(typeof(Intro27), 1, "introscene")]
		public void Timed_intros_load_their_level_after_the_wait_and_not_before(Type script, float wait, string level)
		{
			Load(script, 1280, 720);
			// Checks a 0.1-second window around the wait: for Intro19, nothing at 1.95 seconds and
			// level 15 by 2.05.
			Host.Run(wait - 0.05f);
			Assert.Null(Outcome());
			Host.Run(0.1f);
			Assert.Equal(level, Outcome());
		}

		[Theory]
		[InlineData(typeof(SceneTOScene), "Garage", "LoadLevel", "Garage")]
		[InlineData(typeof(Zwischenscene), "menue", null, null)]
		public void Pass_through_scenes_load_on_waking(Type script, string level, string field, string value)
		{
			// Adding the script wakes it, and that alone must load the level, with no frame run.
			Load(script, 1280, 720, field == null ? new object[0] : new object[] { field, value });

			Assert.Equal(level, Outcome());
		}

		[Theory]
		[InlineData(typeof(Popup1), "Window")]
		[InlineData(typeof(Popup2), "Window")]
		[InlineData(typeof(Popup3), "Window")]
		[InlineData(typeof(Speedodef), "Window")]
		[InlineData(typeof(Versioninfo1), "Box")]
		public void A_click_on_the_toggle_hides_the_window_and_another_shows_it(Type script, string window)
		{
			// The toggle is the first control drawn; both clicks land one pixel inside its
			// top-left corner.
			Host.Control toggle = Draw(script, 1280, 720)[0];
			Assert.Contains(Host.Drawn, delegate(Host.Control c) { return c.Kind == window; });

			Host.Click(toggle.Rect.x + 1, toggle.Rect.y + 1);
			Host.Frame();
			Assert.DoesNotContain(Host.Drawn, delegate(Host.Control c) { return c.Kind == window; });
			// Hidden, the window leaves the toggle as the only control drawn.
			Assert.Single(Host.Drawn);

			Host.Click(toggle.Rect.x + 1, toggle.Rect.y + 1);
			Host.Frame();
			Assert.Contains(Host.Drawn, delegate(Host.Control c) { return c.Kind == window; });
		}

		[Fact]
		public void Mute_flips_the_audio_volume()
		{
			Host.Control button = Draw(typeof(Mute), 1280, 720).Single();

			// Each click flips the listener volume, to 0 and then back to 1.
			Host.Click(button.Rect.x + 1, button.Rect.y + 1);
			Host.Frame();
			Assert.Equal(0, AudioListener.volume);
			Host.Click(button.Rect.x + 1, button.Rect.y + 1);
			Host.Frame();
			Assert.Equal(1, AudioListener.volume);
		}

		[Theory]
		[InlineData(typeof(Missionauswahö), 2)]
		[InlineData(typeof(Missionauswahö1), 2)]
		[InlineData(typeof(Missionauswahö2), 2)]
		[InlineData(typeof(Missionauswahö3), 2)]
		[InlineData(typeof(Missionauswahö4), 1)]
		public void Mission_screens_draw_their_job_list_boxes_side_by_side(Type script, int count)
		{
			List<Host.Control> boxes = Draw(script, 1280, 720);

			// Box rectangles 300 wide side by side: the second starts at 310, the first's right
			// edge; Take keeps as many as the script draws.
			Assert.Equal(new[] { new Rect(10, 10, 300, 350), new Rect(310, 10, 300, 350) }.Take(count), boxes.Select(delegate(Host.Control b) { return b.Rect; }));
			Assert.All(boxes, delegate(Host.Control b) { Assert.Equal("Box", b.Kind); });
			Assert.All(boxes, delegate(Host.Control b) { Assert.EndsWith(" Job List", b.Text); });
		}

		private static Material Rendered(GameObject go)
		{
			// Gives the object a renderer with a new material and returns that material, so its
			// renderQueue can be read after the script runs.
			Renderer renderer = go.AddComponent<Renderer>();
			renderer.sharedMaterial = new Material();
			return renderer.sharedMaterial;
		}

		[Fact]
		public void ObjectRenderSorting_sets_its_own_queue_or_its_direct_childrens_or_says_why_not()
		{
			Host.Reset();
			GameObject own = new GameObject("Own");
			Material ownMaterial = Rendered(own);
			// Adding the component wakes it, which sets the queue on the object's own material.
			Host.Add<ObjectRenderSorting>(own, "queue", 3100);
			Assert.Equal(3100, ownMaterial.renderQueue);

			GameObject parent = new GameObject("Parent");
			Material parentMaterial = Rendered(parent);
			new GameObject("Bare child").transform.parent = parent.transform;
			GameObject child = new GameObject("Child");
			child.transform.parent = parent.transform;
			GameObject grandchild = new GameObject("Grandchild");
			grandchild.transform.parent = child.transform;
			Material childMaterial = Rendered(child), grandchildMaterial = Rendered(grandchild);
			// applyToChildren reaches direct children with a renderer only: the child gets 3200,
			// while the parent's own material and the grandchild's stay 0, and the bare child
			// without a renderer is passed over.
			Host.Add<ObjectRenderSorting>(parent, "queue", 3200, "applyToChildren", true);
			Assert.Equal(new[] { 0, 3200, 0 }, new[] { parentMaterial.renderQueue, childMaterial.renderQueue, grandchildMaterial.renderQueue });

			// Console output is captured to read the script's log and restored in finally, so a
			// throw cannot leave later tests writing into this buffer.
			TextWriter console = Console.Out;
			StringWriter log = new StringWriter();
			Console.SetOut(log);
			try
			{
				Host.Add<ObjectRenderSorting>(new GameObject("Bare"));
			}
			finally
			{
				Console.SetOut(console);
			}
			Assert.Contains("No renderer found on this GameObject", log.ToString());
		}

		[Fact]
		public void Triangles_splits_the_grid_into_meshes_reuses_them_and_cleans_them_up()
		{
			Host.Reset();
			// A 300 × 100 grid is split into two meshes of 21666 and 8334 triangles, 30000 in all;
			// the second begins at column 66, row 72, and 72 × 300 + 66 = 21666.
			Mesh[] meshes = Triangles.GetMeshes(300, 100);

			Assert.Equal(new[] { 21666, 8334 }, meshes.Select(delegate(Mesh m) { return m.triangles.Length / 3; }));
			Assert.All(meshes, delegate(Mesh m) { Assert.Equal(HideFlags.DontSave, m.hideFlags); });
			Assert.Equal(new Vector2(0, 0), meshes[0].uv2[0]);
			Assert.Equal(new Vector2(66 / 300f, 72 / 100f), meshes[1].uv2[0]);
			// Vertices map the uv2 value from 0..1 to -1..1, with z = 1.
			Assert.Equal(new Vector3(66 / 300f * 2 - 1, 72 / 100f * 2 - 1, 1), meshes[1].vertices[2]);
			// Asking for 100 × 300 returns the same cached array, while 200 × 100 builds new
			// meshes and destroys the old ones, which then compare equal to null.
			Assert.Same(meshes, Triangles.GetMeshes(100, 300));
			Mesh[] resized = Triangles.GetMeshes(200, 100);
			Assert.All(meshes, delegate(Mesh m) { Assert.True(m == null); });

			// Cleanup destroys the cached meshes and clears the field, so the next request builds
			// a new array; the final Cleanup leaves no meshes behind for later tests.
			Triangles.Cleanup();
			Assert.Null(Triangles.meshes);
			Assert.All(resized, delegate(Mesh m) { Assert.True(m == null); });
			Assert.NotSame(resized, Triangles.GetMeshes(100, 300));
			Triangles.Cleanup();
		}
	}
}
