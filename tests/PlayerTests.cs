using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PlayerTests : GameTest {
    static float Speed {
        get { return new Vector2(PlayerMovement.velocity.x, PlayerMovement.velocity.z).magnitude; }
    }

    static float Stat(UnitStat stat) {
        return Player.unitStats.GetStat(stat);
    }

    [Fact]
    public void SprintCrouchDodgeAndSwim() {
        EnterGame();
        Play("wait 1");
        Play("hold Vertical 1", "wait 1");
        float walk = Speed;
        Play("press Sprint", "wait 1");
        Assert.True(Speed > walk + 1);
        Assert.True(Stat(UnitStat.CombatStamina) < 99);
        Play("press Crouch", "wait 1");
        Assert.True(Speed < walk - 1);

        // A sideways dodge: a burst of speed, stamina spent, and hits blocked for a moment.
        Play("press Crouch", "release Vertical", "hold Horizontal 1", "wait 1");
        float stamina = Stat(UnitStat.CombatStamina);
        Play("press Jump");
        Assert.True(Stat(UnitStat.CombatStamina) <= stamina - 29);
        var hit = new HitMessage();
        hit.components.Add(new HitMessageComponent(HitMessageTag.Slash, 10));
        Assert.False(Player.gameUnit.OnGameUnitHit(hit));
        Assert.Equal(100, Stat(UnitStat.Health));
        Play("wait 0.5");
        Assert.Empty(Player.gameUnit.hitMessageFilters);

        // Off the island into the sea with the sword in hand: the player floats at the surface
        // instead of sinking, and the sword is put away.
        Play("release Horizontal", "click " + SlotOf("Sword"), "wait 1");
        Assert.Contains(Inventory.instance.activeItemContainer.items, i => i.title == "Sword");
        Play("hold Vertical 1", "wait 20");
        Assert.True(PlayerSwim.instance.timeSinceInWater < 1);
        Assert.InRange(Player.instance.transform.position.y, OceanMaster.seaLevel - 2, OceanMaster.seaLevel);
        Assert.DoesNotContain(Inventory.instance.activeItemContainer.items, i => i.title == "Sword");
    }

    static float Bar(string name) {
        return GameObject.Find(name).GetComponent<UnityEngine.UI.Slider>().value;
    }

    [Fact]
    public void StaminaRegeneratesFromFoodAndIsSaved() {
        EnterGame();
        Play("wait 1");
        Assert.Equal(1, Bar("HealthBar"));
        Assert.Equal(1, Bar("StaminaBar"));

        // Hurt by a dodge into the fire trap and its burn, then six hours in the hammock a few steps ahead:
        // health comes back as the hours pass, paid for in food.
        Play("hold Horizontal -1", "wait 1.2", "press Jump", "release Horizontal", "wait 5");
        float hurt = Stat(UnitStat.Health), fed = Stat(UnitStat.Food);
        Assert.True(hurt < 90);
        Play("hold Horizontal 1", "wait 1.3", "release Horizontal", "hold Vertical 1", "wait 2.4", "release Vertical",
            "mouse 300 0", "frames 2", "press Interact", "wait 2", "mouse 0 0");
        Assert.True(Stat(UnitStat.Health) > hurt + 10);
        Assert.True(Stat(UnitStat.Food) < fed - 15);
        float food = Stat(UnitStat.Food);
        Assert.Equal(food / 100, Bar("FoodBar"), 3);

        // Sprinting spends combat stamina; walking and the stamina won back cost food.
        Play("hold Vertical 1", "press Sprint", "wait 2");
        float spent = Stat(UnitStat.CombatStamina);
        Assert.True(spent < 95);
        Assert.Equal(spent / 100, Bar("StaminaBar"), 3);
        Play("release Vertical", "wait 3");
        Assert.True(Stat(UnitStat.CombatStamina) > spent);
        Assert.True(Stat(UnitStat.Food) < food - 1);
        Assert.Equal(Stat(UnitStat.Food) / 100, Bar("FoodBar"), 3);

        // Saved, then eaten into, then loaded back.
        Play("click SaveButton", "click DialogYes");
        float saved = Stat(UnitStat.Food);
        Play("hold Vertical 1", "wait 3", "release Vertical");
        Assert.True(Stat(UnitStat.Food) < saved - 1);
        Play("click LoadButton", "click DialogYes");
        Assert.Equal(saved, Stat(UnitStat.Food), 1);
        Assert.Equal(saved / 100, Bar("FoodBar"), 2);
    }
}
