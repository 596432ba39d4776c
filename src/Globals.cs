/*
 * Holds game-wide state in static fields that other scripts read and write. On Start it finds the
 * scene objects and components those fields point to, asserts each one, and after a 0.2 second
 * delay unlocks the next checkpoint and enters the starting room. Each frame it opens the current
 * room's doors once the spawner reports every wave killed, or the door hack flag is set, and more
 * than one second has built up in Force1SecondLock. The death and victory screens wait on an
 * iTween timer on this object, so Start must have set instance first.
 */
using UnityEngine;
using System.Collections;

public class Globals : MonoBehaviour {
    public static bool InGame = true;
    public static bool IsDoorsClosed = true;
    public static bool IsQuestCompleted = true;
    public static bool PlayerHasControl = true;
    public static bool PlayerDashing = false;
    public static bool PlayerJumping = false;
    public static bool CameraHasControl = true;
    public static bool PlayerHasDied = false;
    public static int RoomLevel = 1;
    /// <summary>
    /// RespawnPlayer moves the player here. It starts at (0, 1, 0).
    /// </summary>
    public static Vector3 LastCheckpointPosition = new Vector3(0, 1, 0);
    public static bool IsGamePaused = false;
    public static string LevelToJumpTo = "";
    public static bool StopDeathScreens = false;
    /// <summary>
    /// Update adds the frame time to this every frame, and the doors open only once it passes 1.0.
    /// Setting it back to 0 keeps the doors shut for at least another second, even with all waves
    /// killed.
    /// </summary>
    public static float Force1SecondLock = 0;
    public static bool InNarrativeMode = false;
    public static bool IsHacking = false;

    public static GameObject PlayerObject;
    public static Transform PlayerObjectModel;
    public static GameObject CameraObject;
    public static GameObject GUIObject;
    public static GameObject MouseTarget;
    public static GameObject PauseScreen;
    public static GameObject Mouse3D;
    public static GameObject ParticleSystemsHolderObject;

    public static RoomSpawnTrigger CurrentRoom;
    public static QuestSystem QuestSystem;
    public static PlayerSkillSystem PSkillSystem;
    public static InventorySystem InventorySystem;
    public static GameVariablesClass GameVariables;

    public static GameObject CurrentJumpTrigger;
    public static GameObject DashMarker;

    public static GameObject IceCube;

    /// <summary>
    /// ShowDeathScreen and ShowVictoryScreen use this object as the iTween target whose oncomplete
    /// callback shows the screen.
    /// </summary>
    public static Globals instance;

    void Start() {
        PlayerHasDied = false;
        instance = this;
        // Every lookup here depends on the exact object name in the scene, and GameObject.Find
        // returns only active objects.
        PlayerObject = GameObject.Find("Player");
        PlayerObjectModel = PlayerObject.transform.FindChild("Main Character");
        CameraObject = GameObject.Find("CameraHolder");
        GUIObject = GameObject.Find("DEBUG GUI");
        InventorySystem = GameObject.Find("Inventory").GetComponent<InventorySystem>();
        QuestSystem = GameObject.Find("QuestSystem").GetComponent<QuestSystem>();
        ParticleSystemsHolderObject = GameObject.Find("ParticleSystemsHolder");
        // CurrentRoom starts as the trigger under StartPoint. Update and SetDoorTriggersStatus
        // measure doors against whichever room it holds.
        CurrentRoom = GameObject.Find("StartPoint").transform.FindChild("RoomSpawnTrigger").GetComponent<RoomSpawnTrigger>();
        GameVariables = GetComponent<GameVariablesClass>();

        PauseScreen = GameObject.Find("PauseScreen");
        DashMarker = GameObject.Find("DashMarker");
        Mouse3D = GameObject.Find("3DCursor");
        IceCube = GameObject.Find("Icecube");

        DebugUtils.Assert(PlayerObject);
        DebugUtils.Assert(PlayerObjectModel);
        DebugUtils.Assert(IceCube);
        DebugUtils.Assert(Mouse3D);
        DebugUtils.Assert(CameraObject);
        DebugUtils.Assert(GUIObject);
        DebugUtils.Assert(InventorySystem);
        DebugUtils.Assert(QuestSystem);
        DebugUtils.Assert(CurrentRoom);
        DebugUtils.Assert(GameVariables);
        DebugUtils.Assert(PauseScreen);
        DebugUtils.Assert(ParticleSystemsHolderObject);

        PSkillSystem = PlayerObject.GetComponent<PlayerSkillSystem>();
        DebugUtils.Assert(PSkillSystem != null, "player has not playerskillsystem");

        PlayerHasControl = true;
        PlayerDashing = false;

        // IceCube is hidden only after it has been found, because GameObject.Find cannot find it
        // once it is inactive.
        IceCube.SetActive(false);

        // Brings the model back to full size over 0.01 seconds, since WinScript shrinks it to
        // zero.
        iTween.ScaleTo(PlayerObject.transform.FindChild("Main Character").gameObject, new Vector3(1, 1, 1), 0.01f);

        // Unlocking and room entry are delayed so they run after this Start has filled the static
        // references.
        StartCoroutine(startLateOpen());
    }

    /// <summary>
    /// The short delay lets other objects run their own Start before the first checkpoint is
    /// unlocked and the starting room is entered, which loads its spawn data.
    /// </summary>
    private IEnumerator startLateOpen() {
        yield return new WaitForSeconds(0.2f);
        CheckpointUnlocker.instance.UnlockNext();
        RoomSpawnTrigger.EnterNewRoom();
        yield break;
    }

    void Update() {
        // This keeps counting every frame, also while doors are open.
        Force1SecondLock += Time.deltaTime;
        if ((Spawner.instance.KilledAllWaves() || Hacks.KeepDoorsOpen)) {
            // With waves cleared but 0.6 seconds accumulated, nothing happens yet. At 1.01 seconds
            // the doors open, and they keep being reopened every later frame.
            if (Force1SecondLock > 1.0f) {
                SetDoorTriggersStatus(true);
                IsDoorsClosed = false;
                // Door opening repeats every frame, but the explored state makes the sound and
                // message happen once per room.
                if (CurrentRoom.roomState != RoomSpawnTrigger.RoomState.EXPLORED) {
                    CurrentRoom.roomState = RoomSpawnTrigger.RoomState.EXPLORED;
                    SFX_List.instance.PlayOnce(SFX_List.SFX_Name.DoorUnlock, PlayerObject.transform.position, 1.0f);

                    // The name of the room's parent picks the message: CheckpointRoom gets the
                    // hacked message, StartPoint gets none, and every other room gets RoomCleared.
                    if (CurrentRoom.transform.parent.name == "CheckpointRoom") {
                        FlashInMsg.Instance.FlashInMessage(FlashInMsg.MessageContent.CheckPointHacked);

                    } else if (CurrentRoom.transform.parent.name != "StartPoint") {
                        FlashInMsg.Instance.FlashInMessage(FlashInMsg.MessageContent.RoomCleared);
                    }                
                }
            }
        }
        
        // A target that was deactivated, for example by being pooled, is dropped, and the debug
        // label is reset.
        if (MouseTarget && !MouseTarget.activeInHierarchy) {
            MouseTarget = null;
            GUIObject.transform.FindChild("MouseTarget").GetComponent<GUIText>().text = "Mouse Target: -";
        }

        if (Input.GetKeyDown(KeyCode.Escape)) {
            TogglePauseGame();
        }

        // Return quits only while the game is paused, so the pause screen acts as the quit
        // confirmation.
        if (IsGamePaused && Input.GetKeyDown(KeyCode.Return)) {
            Application.Quit();
        }
    }

    /// <summary>
    /// Only enemies with WasSpawned set are affected. Their drops are switched off before Hp is set
    /// to 0.
    /// </summary>
    public static void KillAllEnemies() {
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
        foreach (GameObject enemy in enemies) {
            CharacterStatus cs = enemy.GetComponent<CharacterStatus>();
            if (cs && cs.WasSpawned) {
                cs.DropItems = false;
                cs.Hp = 0;
            }
        }
    }

    void OnApplicationPause(bool pauseStatus) {
        
    }

    /// <summary>
    /// Restores the player after a death: it reactivates the model, stops the death screen tweens,
    /// moves the player to the checkpoint, heals by MaxHp, hides the death panel and re-enters the
    /// room. StopDeathScreens is not cleared here.
    /// </summary>
    public static void RespawnPlayer() {
        PlayerObject.transform.FindChild("Main Character").gameObject.SetActive(true);
        GameObject.Find("DeathScreen").SendMessage("KillTweens");
        PlayerHasControl = true;
        PlayerObject.transform.position = LastCheckpointPosition;
        PlayerObject.GetComponent<CharacterStatus>().HealDamage(PlayerObject.GetComponent<CharacterStatus>().MaxHp);
        GameObject.Find("DeathScreen").transform.FindChild("Panel").GetComponent<UIPanel>().alpha = 0;
        RoomSpawnTrigger.EnterNewRoom();
        PlayerHasDied = false;
        BGMusicBox.instance.Play("CheckpointRoom2");
    }

    public void showDeathScreenTween() {
        Screen.showCursor = true;
        GameObject.Find("DeathScreen").SendMessage("FadeIn");
    }

    public void showVictoryScreenTween() {
        GameObject.Find("WinScreen").SendMessage("FadeIn");
    }

    public static void ShowDeathScreen() {
        if (!StopDeathScreens) {
            // MoveTo is given no target position, so it only acts as a 3 second timer whose
            // oncomplete calls showDeathScreenTween on the instance. StopDeathScreens lets this
            // run only once until something clears it.
            iTween.MoveTo(instance.gameObject, iTween.Hash("oncomplete", "showDeathScreenTween", "time", 3.0f));
            QuestSystem.QuestStarted = false;
            StopDeathScreens = true;
        }
    }

    public static void ShowVictoryScreen() {
        // Uses the same timer pattern with 2.5 seconds and no once-only guard.
        iTween.MoveTo(instance.gameObject, iTween.Hash("oncomplete", "showVictoryScreenTween", "time", 2.5f));
    }

    public static bool TogglePauseGame() {
        // The toggle is ignored while the inventory is shown. The current pause state is returned
        // either way.
        if (!SkillUI.instance.ShowInventory) {
            IsGamePaused = !IsGamePaused;
            if (IsGamePaused) {
                PlayerHasControl = false;
                // Time is slowed to a near-zero scale rather than stopped.
                Time.timeScale = 0.000001f;
                PauseScreen.SendMessage("ShowPauseScreen");
            } else {
                PlayerHasControl = true;
                Time.timeScale = 1;
                PauseScreen.SendMessage("HidePauseScreen");
            }
        }
        return IsGamePaused;
    }

    public static void SetDoorTriggersStatus(bool IsOpen) {
        if (IsOpen) {
            GameObject[] doors = GameObject.FindGameObjectsWithTag("CameraTrigger");
            foreach (GameObject door in doors) {
                Transform dooranim = door.transform.FindChild("NoDoor");
                Transform dooranim2 = door.transform.FindChild("NoDoorChaos");
                // Doorways with an active NoDoor or NoDoorChaos child are skipped. Both children
                // must exist, or the lookup fails.
                if (dooranim.gameObject.activeSelf || dooranim2.gameObject.activeSelf) continue;

                // Picks the first active door in the order Red, Blue, White, Orange, Green,
                // Purple. If none is active, Door_Purple is used even though it is inactive.
                dooranim = door.transform.FindChild("Red_Door");
                if (!dooranim.gameObject.activeSelf)
                    dooranim = door.transform.FindChild("Blue_Door");
                if (!dooranim.gameObject.activeSelf)
                    dooranim = door.transform.FindChild("White_Door");
                if (!dooranim.gameObject.activeSelf)
                    dooranim = door.transform.FindChild("Door_Orange");
                if (!dooranim.gameObject.activeSelf)
                    dooranim = door.transform.FindChild("Door_Green");
                if (!dooranim.gameObject.activeSelf)
                    dooranim = door.transform.FindChild("Door_Purple");

                if (dooranim) {

                    float DistSqr = (dooranim.transform.position - Globals.CurrentRoom.transform.position).sqrMagnitude;
                    // Opens only doors near the current room's center. For example,
                    // RoomSizeSquared 400 opens doors within 20 units.
                    bool IsInCurrentRoom = DistSqr <= Globals.CurrentRoom.RoomSizeSquared;

                    if (IsInCurrentRoom)
                        dooranim.GetComponent<Animator>().SetBool("DoorOpen", true);
                }
            }

        } else {
            GameObject[] doors = GameObject.FindGameObjectsWithTag("CameraTrigger");
            foreach (GameObject door in doors) {
                Transform dooranim = door.transform.FindChild("NoDoor");
                Transform dooranim2 = door.transform.FindChild("NoDoorChaos");
                if (dooranim.gameObject.activeSelf || dooranim2.gameObject.activeSelf) continue;

                dooranim = door.transform.FindChild("Red_Door");
                if (!dooranim.gameObject.activeSelf)
                    dooranim = door.transform.FindChild("Blue_Door");
                if (!dooranim.gameObject.activeSelf)
                    dooranim = door.transform.FindChild("White_Door");
                if (!dooranim.gameObject.activeSelf)
                    dooranim = door.transform.FindChild("Door_Orange");
                if (!dooranim.gameObject.activeSelf)
                    dooranim = door.transform.FindChild("Door_Green");
                if (!dooranim.gameObject.activeSelf)
                    dooranim = door.transform.FindChild("Door_Purple");

                // Closing ignores distance and shuts the chosen door of every doorway in the
                // scene.
                if (dooranim) {
                    dooranim.GetComponent<Animator>().SetBool("DoorOpen", false);
                }
            }
        }
    }

} // Globals
