using System.Linq;
using FizzUI.Components;
using PELRERO;
using PELRERO.Events;
using PELRERO.FIZZEnum;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace FizzUI.Core
{
    /// <summary>
    /// The chat screen's root. It exists only once chat is started, so Instance is null while chat
    /// is not started; it is kept across scenes and its screen stays hidden until opened. The screen
    /// lists the player's rooms (a button each, named FizzRoom_ROOMID) and shows the room picked
    /// in its chat view; its guild part is GuildController (prefab "Prefabs/Guild"). onFizzClose runs when the screen closes.
    /// </summary>
    public class FIZZUISDK : MonoBehaviour
    {
        public static FIZZUISDK Instance { get; private set; }

        public UnityEvent onFizzClose = new UnityEvent();

        public GameObject chatScreen;
        public Transform roomList;
        public UIChatView chatView;

        void Awake()
        {
            Instance = this;
        }

        void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
            FIZZEvents.OnSocketConnected -= ShowRooms;
            FIZZEvents.OnRoomJoined -= OnRoom;
            FIZZEvents.OnRoomCreated -= OnRoom;
        }

        /// <summary>
        /// The chat screen's root, made the first time: the hidden screen with its room list, its
        /// chat view (messages and input), its close button and its guild part.
        /// </summary>
        public static FIZZUISDK Create()
        {
            if (Instance != null)
            {
                return Instance;
            }
            GameObject root = new GameObject("FIZZUISDK");
            DontDestroyOnLoad(root);
            GameObject screen = Child(root.transform, "FizzChatScreen");
            Transform rooms = Child(screen.transform, "FizzRoomList").transform;
            GameObject view = Child(screen.transform, "FizzChatView");
            UIChatView chatView = view.AddComponent<UIChatView>();
            chatView.messageContainer = Child(view.transform, "FizzChatMessages").transform;
            chatView.messageInput = Child(view.transform, "FizzChatInput").AddComponent<InputField>();
            chatView.EnableFetchHistory = true;
            Button close = Child(screen.transform, "FizzCloseButton").AddComponent<Button>();
            Instantiate(Resources.Load<GameObject>("Prefabs/Guild"), screen.transform, false);
            screen.SetActive(false);

            FIZZUISDK sdk = root.AddComponent<FIZZUISDK>();
            sdk.chatScreen = screen;
            sdk.roomList = rooms;
            sdk.chatView = chatView;
            close.onClick.AddListener(sdk.Close);
            FIZZEvents.OnSocketConnected += sdk.ShowRooms;
            FIZZEvents.OnRoomJoined += sdk.OnRoom;
            FIZZEvents.OnRoomCreated += sdk.OnRoom;
            return sdk;
        }

        static GameObject Child(Transform parent, string name)
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent, false);
            return go;
        }

        /// <summary>Shows the screen with the player's rooms; the first room is shown in the chat view.</summary>
        public void Open()
        {
            chatScreen.SetActive(true);
            ShowRooms();
            if (chatView.Room == null && FIZZ.GetRooms().Count > 0)
            {
                chatView.SetData(FIZZ.GetRooms()[0]);
            }
        }

        public void Close()
        {
            chatScreen.SetActive(false);
            onFizzClose.Invoke();
        }

        void OnRoom(FIZZRoom room)
        {
            ShowRooms();
        }

        /// <summary>A button per room, labelled with the room's name, or for a private room the other player's nick.</summary>
        void ShowRooms()
        {
            foreach (Transform row in roomList.Cast<Transform>().ToList())
            {
                Destroy(row.gameObject);
            }
            foreach (FIZZRoom room in FIZZ.GetRooms())
            {
                GameObject row = Child(roomList, "FizzRoom_" + room.RoomId);
                FIZZRoom shown = room;
                row.AddComponent<Button>().onClick.AddListener(() => chatView.SetData(shown));
                row.AddComponent<Text>().text = RoomLabel(room);
            }
        }

        static string RoomLabel(FIZZRoom room)
        {
            if (room.RoomType == FIZZRoomType.RoomTypePrivateRoom)
            {
                FIZZUserProfile other = room.Members.FirstOrDefault(m => m.FizzId != FIZZ.GetUserProfile().FizzId);
                if (other != null)
                {
                    return other.Nick;
                }
            }
            return room.Name;
        }
    }
}
