/*
 * Builds each scene by creating game objects, attaching engine components and the game's scripts,
 * and wiring their references by hand. Register hands each builder to the engine under its scene
 * name. Game components go through Add. There, AddComponent runs Serializer.FillDefaults and, for
 * a MonoBehaviour, Engine.Awaken, and only afterwards does FillArt fill the art fields. So
 * references and placeholders assigned later are not yet set during Awaken. FillArt walks public
 * fields by reflection and descends into [Serializable] holders, so a menu's nested texture and
 * sound fields also get named placeholders.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// Builds the game's scenes in code, as the engine's scene loading would from the scene
    /// files, under the names the game loads them by. The art is missing: each unset texture gets
    /// a blank placeholder named after its field, and each unset sound a blank clip.
    /// </summary>
    public static class Scenes
    {
        /// <summary>
        /// The address the network check pings; the scene points it at this machine.
        /// </summary>
        public static string PingAddress = "127.0.0.1";

        public static void Register()
        {
            // Loading is the scene Program loads when no --scene is given.
            Engine.RegisterScene("Loading", BuildLoading);
            Engine.RegisterScene("Login", BuildLogin);
            Engine.RegisterScene("Level_Demo", BuildLevel);
        }

        private static void BuildLoading()
        {
            GameObject camera = NewCamera();
            // The camera reference is assigned after AddComponent, so it is still null while the
            // Loader is awakened.
            Add<LoadGame>(new GameObject("Loader")).cameraObject = camera;
        }

        /// <summary>
        /// World units are screen pixels (y up): the placeholder text sits where the text field
        /// goes, and the two buttons are boxes the tap's ray can hit.
        /// </summary>
        private static void BuildLogin()
        {
            NewCamera();
            TextMesh placeholder = NewText("Placeholder", "Your name", new Vector3(120f, 600f, 0f));
            TextMesh loading = NewText("LoadingText", string.Empty, new Vector3(220f, 480f, 0f));
            // The loading text starts empty with its renderer disabled, so show leaves it out
            // until something enables it.
            loading.GetComponent<Renderer>().enabled = false;
            // Each button is named and tagged with the same word and gets a 240 by 80 box collider
            // at its position.
            NewButton("FBBut", new Vector3(320f, 300f, 0f));
            NewButton("SaveBut", new Vector3(320f, 180f, 0f));
            // RevMobAds goes through Add, so its unset art fields are filled before LoginScene is
            // handed it.
            RevMobAds revmob = Add<RevMobAds>(new GameObject("RevMob"));

            // LoginScene is added last, after the objects it refers to exist; its three references
            // are set only after AddComponent has already awakened it.
            LoginScene login = Add<LoginScene>(new GameObject("LoginScene"));
            login.placeholderText = placeholder;
            login.loadingText = loading;
            login.revmob = revmob;
        }

        private static void BuildLevel()
        {
            NewCamera();
            // These sources are added directly rather than through Add, so FillArt never touches
            // them.
            AudioSource music = new GameObject("Music").AddComponent<AudioSource>();
            AudioSource sound = new GameObject("Sound").AddComponent<AudioSource>();

            GameObject audio = new GameObject("AudioManager");
            // The AudioSource is attached first, so it is already on the object when AudioManager
            // is added and awakened.
            audio.AddComponent<AudioSource>();
            Add<AudioManager>(audio);
            Add<InputManager>(new GameObject("InputManager"));
            Add<csTempleRun>(new GameObject("TempleRun"));
            GUITouchScroll scroll = Add<GUITouchScroll>(new GameObject("TouchScroll"));
            Add<RevMobAds>(new GameObject("RevMob"));
            // The component gets PingAddress as it stands when the level is built, which Program
            // sets from --ping before registering the scenes.
            Add<GameServiceConnect>(new GameObject("GameServiceConnect")).pingAddress = PingAddress;

            GameObject game = new GameObject("Game");
            Add<GamePlayer>(game);
            GameObject menuObject = new GameObject("MenuSys");
            // As a child of Game, MenuSys counts as active only while Game is, because
            // activeInHierarchy checks the parent chain.
            menuObject.transform.parent = game.transform;
            MenuSys menu = Add<MenuSys>(menuObject);
            menu.m_MusicSource = music;
            menu.m_SoundSource = sound;
            menu.m_TouchScroll = scroll;
            // These fields hold GUITexture components, which FillArt never creates, so each one
            // gets its own object.
            menu.HUDTextures.ScorePanelBack = new GameObject("ScorePanelBack").AddComponent<GUITexture>();
            menu.HUDTextures.CoinPanelBack = new GameObject("CoinPanelBack").AddComponent<GUITexture>();
            // Six placeholders named UpgradeLevel0 to UpgradeLevel5; FillArt handles only single
            // Texture2D, AudioClip and SmartTexture2D fields, not arrays.
            menu.StoreTextures.UpgradeLevelTextures = Enumerable.Range(0, 6).Select(i => Placeholder("UpgradeLevel" + i)).ToArray();

            GameObject characters = new GameObject("Characters");
            // Characters is read, not assigned, so this depends on it being non-null after
            // AddComponent, which Serializer.FillDefaults gives to a null public field of a
            // [Serializable] class with a parameterless constructor.
            GranRunCharacters grans = menu.Characters;
            // Each character object sits under Characters and starts inactive, so Find and
            // FindObjectsOfType skip it until it is activated.
            grans.Back = NewGran("Back", characters);
            grans.GranOriginal = NewGran("GranOriginal", characters);
            grans.GranWonder = NewGran("GranWonder", characters);
            grans.GranZombie = NewGran("GranZombie", characters);
            grans.GranHippy = NewGran("GranHippy", characters);
            grans.GranBanana = NewGran("GranBanana", characters);
            grans.GranPanda = NewGran("GranPanda", characters);
            grans.GranGirl = NewGran("GranGirl", characters);
            grans.GranNinja = NewGran("GranNinja", characters);
            grans.GranDino = NewGran("GranDino", characters);
            grans.GranPenguin = NewGran("GranPenguin", characters);
        }

        private static T Add<T>(GameObject go) where T : Component
        {
            // By the time FillArt runs, AddComponent has already filled the defaults and, for a
            // MonoBehaviour, called Engine.Awaken, so anything run there sees the fields without
            // their placeholders.
            T component = go.AddComponent<T>();
            FillArt(component);
            return component;
        }

        private static GameObject NewCamera()
        {
            GameObject camera = new GameObject("Main Camera");
            // Tagged MainCamera and placed at z -10, behind the objects built at z 0.
            camera.tag = "MainCamera";
            camera.transform.position = new Vector3(0f, 0f, -10f);
            camera.AddComponent<Camera>();
            return camera;
        }

        private static TextMesh NewText(string name, string text, Vector3 position)
        {
            GameObject go = new GameObject(name);
            go.transform.position = position;
            // The MeshRenderer is what show lists, and show finds the text through the TextMesh on
            // the same object.
            go.AddComponent<MeshRenderer>();
            TextMesh mesh = go.AddComponent<TextMesh>();
            mesh.text = text;
            return mesh;
        }

        private static void NewButton(string tag, Vector3 position)
        {
            GameObject go = new GameObject(tag);
            // Name and tag are the same word, so the button can be found by either.
            go.tag = tag;
            go.transform.position = position;
            go.AddComponent<MeshRenderer>();
            go.AddComponent<BoxCollider>().size = new Vector3(240f, 80f, 10f);
        }

        private static GameObject NewGran(string name, GameObject parent)
        {
            GameObject gran = new GameObject(name);
            gran.transform.parent = parent.transform;
            gran.AddComponent<SkinnedMeshRenderer>();
            gran.SetActive(false);
            return gran;
        }

        private static Texture2D Placeholder(string name)
        {
            // A square texture, Resources.PlaceholderSize on a side, carrying the given name,
            // which is the name GUI.DrawTexture records when it is drawn.
            return new Texture2D(Resources.PlaceholderSize, Resources.PlaceholderSize) { name = name };
        }

        /// <summary>
        /// Gives each unset Texture2D field a placeholder, each unset SmartTexture2D a resource
        /// name and each unset AudioClip a blank clip, all named after the field, in the object
        /// and in its serializable holders.
        /// </summary>
        private static void FillArt(object target)
        {
            // Only public instance fields are visited, and values already set are kept, except
            // that an existing SmartTexture2D with no name is given one.
            foreach (FieldInfo field in target.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                object value = field.GetValue(target);
                Type type = field.FieldType;
                if (type == typeof(Texture2D) && value == null)
                {
                    // A null SprintIcon in GranRunStoreIcons, for example, becomes a texture named
                    // SprintIcon, which show prints as a Texture call under that name.
                    field.SetValue(target, Placeholder(field.Name));
                }
                else if (type == typeof(AudioClip) && value == null)
                {
                    // A clip of one sample on one channel at 44100 Hz, not streamed, named after
                    // the field.
                    field.SetValue(target, AudioClip.Create(field.Name, 1, 1, 44100, false));
                }
                else if (type == typeof(SmartTexture2D) && value != null)
                {
                    SmartTexture2D smart = (SmartTexture2D)value;
                    // Only an existing SmartTexture2D is named: a null one stays null, and a name
                    // already set is kept.
                    if (string.IsNullOrEmpty(smart.TextureName))
                    {
                        smart.TextureName = field.Name;
                    }
                }
                else if (value != null && type.IsClass && type.IsDefined(typeof(SerializableAttribute), false)
                    && !typeof(UnityEngine.Object).IsAssignableFrom(type) && !type.IsGenericType)
                {
                    // Recursion reaches only non-null, non-generic [Serializable] classes that are
                    // not engine objects, so lists and referenced components or textures are never
                    // walked.
                    FillArt(value);
                }
            }
        }
    }
}
