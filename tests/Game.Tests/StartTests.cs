/*
 * Loads the tutorial level, runs it for half a second, then checks that startup logged no errors,
 * made the player and skill system, entered the start room, showed only the checkpoint minimap,
 * started looped checkpoint music and hid the ice cube.
 */
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class StartTests
{
    [Fact]
    public void J1_LevelStartsWithCheckpointMusicAndStartRoom()
    {
        Play.Level("TutorialLevel");
        // Every check below runs only after this half-second of play.
        Play.Do("wait 0.5");

        Assert.Empty(Driver.Errors);
        Assert.Equal("Player", Globals.PlayerObject.name);
        Assert.NotNull(Globals.PSkillSystem);
        Assert.True(Play.Find("CheckpointRoom/RoomSpawnTrigger/MinimapPlane").activeSelf);
        Assert.False(Play.Find("MonsterRoom/RoomSpawnTrigger/MinimapPlane").activeSelf);
        Assert.Equal("StartPoint", Globals.CurrentRoom.transform.parent.name);
        // Both the room-change sound and the looped checkpoint track must have been reported.
        Assert.True(Play.Said("[sound] ChangeRoom"));
        Assert.True(Play.Said("[sound] CheckpointRoom2, looped"));
        Assert.False(Globals.IceCube.activeSelf);
    }
}
