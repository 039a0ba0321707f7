/*
 * Plays the battle through the HUD as a player would, from CombatScenes.Battle or Vehicle at 30
 * frames a second. It covers firing, damage by body part and criticals, reload and gun switch,
 * camera actions and their field of view, cover moves and drag limits, and skills and passives. It
 * also covers pause, restart and quit, death, the vehicle, thrown items and bullet time.
 * CombatScenes.Target pins enemies in the camera's line so shots land. Most checks read HUD
 * widgets back through GameObjectPool, or values in GameContext and ShooterData.
 */
using System.Linq;
using Jalrinor.Cs;
using Jalrinor.Excel;
using Jalrinor.Shooter.Messages;
using Jalrinor.Shooter.Skills;
using UnityEngine;
using Xunit;

public class CombatTests : Scene
{
    /// <summary>Quitting to the menu leaves its scene param (a static) set: the next menu opens in its own state.</summary>
    public override void Dispose()
    {
        ShooterSceneParam.SetSceneParam("ShooterMain", null);
        base.Dispose();
    }

    [Fact]
    public void FireShootsWhatTheCameraCentreAimsAtOncePerIntervalEachHitTakingAtkByBodyPart()
    {
        var scene = CombatScenes.Battle();
        var gun = scene.player.weapon.weaponInfo;
        // With no damage spread and no critical chance, every hit takes exactly the gun's attack,
        // so the numbers below are fixed.
        gun.dmg_range = 0;
        gun.criList = new float[] { 0 };
        // At distance 30, a ray meeting the enemy 1.0 above its feet falls inside the body
        // collider, which is centred at 1.05 and 0.7 tall.
        var enemy = CombatScenes.Target(scene.aiCamp.combatants[0], 30, 1.0f);
        var crosshair = GameObjectPool.Instance.FindComponent<UISprite>("crosshair");
        Frames(2);
        // The crosshair is red while the aim is on an enemy; once the enemy is hidden it turns
        // white again.
        Assert.Equal(Color.red, crosshair.color);
        CombatScenes.Press("war_01_fire_01", true);
        int frames = 0;
        // Raises or lowers the enemy so the camera ray meets it at rayHeight. It then waits up to
        // 30 frames for one round to leave the cartridge and returns the hp that round cost;
        // frames keeps how many frames it took.
        System.Func<float, int> shot = (rayHeight) =>
        {
            enemy.transform.position += Vector3.up * (CombatScenes.RayHeight(enemy) - rayHeight);
            int cart = gun.currentCart, hp = enemy.characterInfo.currentHp;
            for (frames = 0; frames < 30 && gun.currentCart == cart; frames++) Frames(1);
            return hp - enemy.characterInfo.currentHp;
        };
        Frames(13);
        // Holding fire for 13 frames spends one round: 300 - 40 = 260.
        Assert.Equal(260, enemy.characterInfo.currentHp);
        Assert.Equal(new[] { 40, 40 }, new[] { shot(1.0f), shot(1.0f) });
        // Rounds follow each other every 3 or 4 frames, about 0.1 to 0.13 s at 30 frames a second.
        Assert.InRange(frames, 3, 4);
        System.Func<Color> label = () => Resources.FindObjectsOfTypeAll<UILabel>().Last(l => l.name == "damage(Clone)").color;
        // Height 1.6 hits the head collider for 1.5 times the body's 40, shown in yellow. Height
        // 0.35 hits the legs for half, shown in white.
        Assert.Equal(60, shot(1.6f));
        Assert.Equal(Color.yellow, label());
        Assert.Equal(20, shot(0.35f));
        Assert.Equal(Color.white, label());
        // Five rounds are gone from 30: the one in the first 13 frames and four measured shots.
        // GameContext mirrors the count.
        Assert.Equal(25, gun.currentCart);
        Assert.Equal(25, Singleton<GameContext>.Instance.GetKv<int>("og_cart_current"));
        gun.criList[0] = 100;
        // A certain critical doubles the body hit to 80 with a red label, leaving 260 - 40 - 40 -
        // 60 - 20 - 80 = 20 hp.
        Assert.Equal(80, shot(1.0f));
        Assert.Equal(Color.red, label());
        Assert.Equal(20, enemy.characterInfo.currentHp);
        // A critical head shot takes 2 × 60 = 120, which kills and counts as a head shot.
        Assert.Equal(120, shot(1.6f));
        Assert.True(GameObjectPool.Instance.FindComponent<UISprite>("combo_01_headshot").enabled);
        Assert.Equal(1, Singleton<GameContext>.Instance.og_head_shot);
        Assert.Equal(CombatantStateType.Die, enemy.CurrentEnum);
        CombatScenes.Press("war_01_fire_01", false);
        enemy.gameObject.SetActive(false);
        Frames(10);
        Assert.Equal(Color.white, crosshair.color);
        // Seven rounds were spent in all; with the button up, none leave in the next 10 frames.
        Assert.Equal(23, gun.currentCart);
    }

    [Fact]
    public void AnEmptyCartridgeReloadsForTheWeaponsTimeAndSwitchSwapsTheGuns()
    {
        var scene = CombatScenes.Battle();
        var player = scene.player;
        var rifle = player.weapon;
        // With one round left, the first shot empties the cartridge and the held fire button
        // starts a reload.
        rifle.weaponInfo.currentCart = 1;
        CombatScenes.Press("war_01_fire_01", true);
        Frames(20);
        var ring = GameObjectPool.Instance.FindComponent<UISprite>("war_01_ring_02");
        Assert.True(player.CurrentEnum == CombatantStateType.Reload && ring.enabled && rifle.weaponInfo.currentCart == 0);
        // The refill lands between frame 85 and frame 100 of holding fire; rld is 2.5 s, or 75
        // frames.
        Frames(65);
        Assert.Equal(0, rifle.weaponInfo.currentCart);
        Frames(15);
        Assert.True(rifle.weaponInfo.rld == 2.5f && rifle.weaponInfo.currentCart == 30 && !ring.enabled);
        CombatScenes.Press("war_01_fire_01", false);
        // Change swaps in the second gun, moves the rifle to weaponBack and shows the new gun's
        // sprite.
        CombatScenes.Press("war_01_change_01", true);
        Frames(30);
        Assert.Equal("WeaponInfo_02", player.weapon.weaponInfo.ID);
        Assert.Equal(player.weaponBack, rifle.transform.parent);
        Assert.Equal("gun_02", GameObjectPool.Instance.FindComponent<UISprite>("war_01_gun2D_01").spriteName);
        // A second change press, after a wait, swaps back to the rifle.
        Frames(120);
        CombatScenes.Press("war_01_change_01", true);
        Frames(30);
        Assert.Equal(rifle, player.weapon);
        Assert.Equal(5, player.weapons[1].weaponInfo.currentCart);
    }

    [Fact]
    public void AimSwitchesTheCameraToAimOrSniperFovEasingRecoilDecayingAndHideCrouchesBackToIdle()
    {
        var scene = CombatScenes.Battle();
        var camera = Camera.main;
        var enemy = CombatScenes.Target(scene.aiCamp.combatants[0], 30, 1.0f);
        // Asking for LeverAction leaves an enabled IdleAction current.
        scene.cameraAction.SetCurrentAction(typeof(LeverAction));
        Assert.True(Assert.IsType<IdleAction>(scene.cameraAction.currentAction).enabled);
        CombatScenes.Press("war_01_fire_01", true);
        // Firing switches the camera to AimAction with recoil running, and the player's IsShow
        // answers true for the aimed enemy.
        Frames(12);
        var aim = Assert.IsType<AimAction>(scene.cameraAction.currentAction);
        Assert.True(aim.recoilTime > 0);
        Assert.True(scene.player.Handle<bool>(enemy, MessageType.IsShow));
        CombatScenes.Press("war_01_fire_01", false);
        // Crouch returns the camera to IdleAction and IsShow turns false again.
        CombatScenes.Press("war_01_crouch_01", true);
        Frames(12);
        Assert.IsType<IdleAction>(scene.cameraAction.currentAction);
        Assert.Equal(CombatantStateType.Crouch, scene.player.CurrentEnum);
        Assert.False(scene.player.Handle<bool>(enemy, MessageType.IsShow));
        // After the change and 150 frames the second gun is in hand. Firing it brings
        // SniperAction, whose field of view eases from 30 down to 10 over about nine frames.
        CombatScenes.Press("war_01_change_01", true);
        Frames(150);
        CombatScenes.Press("war_01_fire_01", true);
        Frames(3);
        var sniper = Assert.IsType<SniperAction>(scene.cameraAction.currentAction);
        Assert.InRange(camera.fieldOfView, 15f, 25f);
        Frames(6);
        Assert.Equal(10, camera.fieldOfView, 3);
        CombatScenes.Press("war_01_fire_01", false);
        Frames(3);
        // Recoil decays after release but has not run out ten frames later.
        float recoil = sniper.recoilTime;
        Frames(10);
        Assert.True(recoil > sniper.recoilTime && sniper.recoilTime > 0);
        Assert.Equal(4, scene.player.weapon.weaponInfo.currentCart);
        // Crouching returns to IdleAction at once while the field of view eases back to 30 over
        // about three frames.
        CombatScenes.Press("war_01_crouch_01", true);
        Frames(1);
        Assert.IsType<IdleAction>(scene.cameraAction.currentAction);
        Assert.InRange(camera.fieldOfView, 15f, 25f);
        Frames(2);
        Assert.Equal(30, camera.fieldOfView, 3);
        var strafe = (StrafeAction)scene.cameraAction.FindCameraAction(typeof(StrafeAction));
        strafe.ikChildTrans = strafe.ftTargetTransform = scene.player.leftInfo.cameraTrans;
        strafe.ikParentTrans = ((AimAction)scene.cameraAction.FindCameraAction(typeof(AimAction))).ikParentTrans;
        strafe.ikRefrenceTrans = scene.player.transform;
        // Given a target point, StrafeAction sets euler so the camera point faces the target to
        // within 0.1 degrees, relative to the player's rotation.
        Vector3 target = strafe.ikChildTrans.position + new Vector3(10, 5, 20);
        scene.cameraAction.SetCurrentAction(typeof(StrafeAction), target);
        Assert.InRange(Vector3.Angle(scene.player.transform.rotation * Quaternion.Euler(strafe.euler) * Vector3.forward, target - strafe.ikChildTrans.position), 0f, 0.1f);
    }

    [Fact]
    public void ADragTurnsTheCameraWithinTheCoversLimitsLeftRightMoveBetweenCoversAndAHitShakes()
    {
        var scene = CombatScenes.Battle();
        var idle = (IdleAction)scene.cameraAction.currentAction;
        var drag = GameObjectPool.Instance.Find("drag");
        var pool = GameObjectPool.Instance;
        var covers = scene.playerCovers.GetComponentsInChildren<AbsBlindage>();
        // The third cover allows only ±10 degrees of idle yaw, where Rig gives every cover ±40.
        covers[2].blindageInfo.idleEulerYRange = new Vector2(-10, 10);
        // One huge drag moves the yaw only partway within a frame; two more hold it at the 40
        // limit.
        UICamera.Drag(drag, new Vector2(100000, 0));
        Frames(1);
        Assert.InRange(idle.euler.y, 15f, 30f);
        UICamera.Drag(drag, new Vector2(100000, 0));
        UICamera.Drag(drag, new Vector2(100000, 0));
        Assert.Equal(40, idle.euler.y);
        // btn51 moves the player on to the third cover; from there only btn52 is shown.
        CombatScenes.Press("war_01_btn51", true);
        Frames(100);
        Assert.Equal(covers[2].transform.position, scene.player.transform.position);
        Assert.True(!pool.FindComponent<UISprite>("war_01_btn51").enabled && pool.FindComponent<UISprite>("war_01_btn52").enabled);
        // At the third cover the same drag stops at that cover's own limit of 10.
        UICamera.Drag(drag, new Vector2(100000, 0));
        Assert.Equal(10, idle.euler.y);
        CombatScenes.Press("war_01_btn52", true);
        Frames(100);
        Assert.Equal(covers[1].transform.position, scene.player.transform.position);
        // A hit starts the camera shake at the 0.5 s that Play sets. One 1/30 s frame leaves it
        // between 0.4 and 0.5, and 15 more frames (0.5 s) run it out.
        CombatScenes.Shoot(scene.aiCamp.combatants[0], scene.player);
        Frames(1);
        Assert.InRange(idle.shakeTime, 0.4f, 0.5f);
        // The hit starts neither the crosshair_hitted tween nor a hited animation.
        Assert.False(pool.FindComponent<TweenAlpha>("crosshair_hitted").enabled || scene.player.combatantAnimation.currentAnim.StartsWith("hited"));
        Frames(15);
        Assert.True(idle.shakeTime <= 0);
    }

    [Fact]
    public void SkillButtonsSpendAChargeOrItemRunTheirChainAndStartTheirCooldownTheirFlightsHoldingWhilePaused()
    {
        var scene = CombatScenes.Battle();
        var player = scene.player;
        var enemy = CombatScenes.Target(scene.aiCamp.combatants[0], 30, 1.0f);
        var other = CombatScenes.Target(scene.aiCamp.combatants[1], 40, 1.0f);
        var context = Singleton<GameContext>.Instance;
        int power = player.Get<int>("POWER");
        System.Func<string, ItemInfo> item = ShooterData.Instance.GetItemInfo;
        // The first click spends the extra charge and the second spends an item. Together they
        // bring hp from 100 to 600, the extra back to 0 and the item count to 3.
        player.characterInfo.currentHp = 100;
        context.player_skill1_extra = 1;
        UICamera.Click(GameObjectPool.Instance.Find("war_01_item_bg_01"));
        Frames(2);
        UICamera.Click(GameObjectPool.Instance.Find("war_01_item_bg_01"));
        Frames(2);
        Assert.Equal(600, player.characterInfo.currentHp);
        Assert.Equal(new[] { 0, 3 }, new[] { context.player_skill1_extra, item("SkillInfo_01").count });
        // The skill's cooldown has only just begun.
        Assert.InRange(player.messageTickers.CountDownPercent(MessageType.UseSkill1), 0.001f, 0.05f);
        // Pauses while the named object is in flight, checks that it holds still for 60 frames,
        // then resumes with the first pause button.
        System.Action<string> pausedInFlight = flying =>
        {
            UICamera.Click(GameObjectPool.Instance.Find("war_01_pause_01"));
            Frames(1);
            Transform t = GameObject.Find(flying).transform;
            Vector3 at = t.position;
            Frames(60);
            Assert.Equal(at, t.position);
            UICamera.Click(GameObjectPool.Instance.Find("pause_01_btn01"));
        };
        UICamera.Click(GameObjectPool.Instance.Find("war_01_item_bg_02"));
        Frames(40);
        pausedInFlight("WP_handgrenade_01(Clone)");
        Assert.Equal(300, enemy.characterInfo.currentHp);
        Frames(50);
        // The grenade takes 1.5 × POWER, cast to int, from the enemy at distance 30.
        Assert.Equal(300 - (int)(1.5f * power), enemy.characterInfo.currentHp);
        Assert.Equal(2, item("SkillInfo_02").count);
        Assert.True(player.messageTickers.CountDownPercent(MessageType.UseSkill2) < 1);
        // The third button's flight reaches the enemy at 40 and takes 3 × POWER; with its last
        // item spent, IsSkillAvailable(2) turns false.
        UICamera.Click(GameObjectPool.Instance.Find("war_01_item_bg_03"));
        Frames(30);
        Assert.Equal(300, other.characterInfo.currentHp);
        pausedInFlight("BomberMoveProjector(Clone)");
        Frames(30);
        Assert.Equal(300 - 3 * power, other.characterInfo.currentHp);
        Assert.Equal(0, item("SkillInfo_03").count);
        Assert.False(player.IsSkillAvailable(2));
    }

    [Fact]
    public void TheRpgFliesToTheAimAndPassivesScaleAtkHpAndCash()
    {
        var scene = CombatScenes.Battle(() =>
        {
            var data = ShooterData.Instance;
            var context = Singleton<GameContext>.Instance;
            // The setup runs before the level is built, so these items, skills and equipped
            // passives are in the data the battle reads.
            data.SelectAll<ItemInfo>().AddRange(new[] { "SkillInfo_04", "Cash", "Dmg" }.Select(id => new ItemInfo { ID = id, count = 1 }));
            data.SelectAll<SkillInfo>().AddRange(new[] { "Cash", "Dmg", "Hp" }.Select(id => new SkillInfo { ID = id, tag = id == "Hp" ? "HpExtra" : id == "Dmg" ? "DmgSkill" : "CashExtra", num = 0.5f }));
            context.player_skill1 = "Cash";
            context.player_skill2 = "SkillInfo_04";
            context.player_skill3 = "Dmg";
            context.player_skill_extra = "Hp";
        });
        var player = scene.player;
        var gun = player.weapon.weaponInfo;
        gun.dmg_range = 0;
        gun.criList = new float[] { 0 };
        // Each passive's num of 0.5 acts as a factor of 1.5, giving ATK 60, HP and current hp of
        // 1500, and cash of 1.5.
        Assert.Equal(new[] { 60, 1500, 1500 }, new[] { player.Get<int>("ATK"), player.Get<int>("HP"), player.characterInfo.currentHp });
        Assert.Equal(1.5f, Singleton<GameContext>.Instance.tmp_game_cash);
        var enemy = CombatScenes.Target(scene.aiCamp.combatants[0], 30, 1.0f);
        UICamera.Click(GameObjectPool.Instance.Find("war_01_item_bg_02"));
        // The RPG is in hand 95 frames after the click, before its shot lands. Thirty frames later
        // the enemy has lost 2 × POWER, the item is spent and the gun is back in hand.
        Frames(95);
        Assert.Equal(player.rpg, player.weapon);
        Assert.Equal(300, enemy.characterInfo.currentHp);
        Frames(30);
        Assert.Equal(300 - 2 * player.Get<int>("POWER"), enemy.characterInfo.currentHp);
        Assert.Equal(0, ShooterData.Instance.GetItemInfo("SkillInfo_04").count);
        Assert.NotEqual(player.rpg, player.weapon);
        // The item is refilled, and 450 frames (15 s) pass before the second click.
        ShooterData.Instance.GetItemInfo("SkillInfo_04").count = 1;
        Frames(450);
        UICamera.Click(GameObjectPool.Instance.Find("war_01_item_bg_02")); // the enemy is dead: the aim meets nothing
        Frames(95);
        Assert.Equal(player.rpg, player.weapon);
        Frames(30);
        Assert.NotEqual(player.rpg, player.weapon);
        Transform projector = ((Jalrinor.Shooter.Skills.RpgSkill)player.GetSkill(1)).projector.transform, cam = Camera.main.transform;
        Vector3 left = projector.position;
        Scenes.Go("wall", scene.root, typeof(BoxCollider)).transform.position = cam.position + cam.forward * 60;
        Frames(30);
        Assert.Equal(left, projector.position);
    }

    [Fact]
    public void ALuckySkillBoughtOnTheReadyScreenIsTheBattlesExtraPassive()
    {
        // On the main menu the random-skill buy button opens the tips dialog; its content label
        // names the skill bought, which is then found by name in the data.
        var ui = Scenes.MainMenu();
        var tips = DailyScenes.Dialog<TipsDialog>(ui, "skilltips_dialogpanel", "SkillTipsDialog");
        Scenes.Add<SkillAdapter>("SkillAdapter", ui).randomSkill = new SkillAdapter.RandomSkill { buy = Scenes.Button("ready_01_btn10", ui) };
        Frames(30);
        UICamera.Click(GameObjectPool.Instance.Find("ready_01_btn10"));
        UICamera.Click(GameObjectPool.Instance.Find("SkillTipsDialog_ok"));
        var skill = ShooterData.Instance.SelectAll<SkillInfo>().Single(s => s.name == tips.contentLabel.text);
        Assert.Equal("DmgSkill 2600", skill.tag + " " + ShooterData.Instance.GetItemInfo("item02").count);
        var player = CombatScenes.Battle().player;
        // The bought skill becomes the battle's extraSkill and, as a DmgSkill, sets SCALE_ATK to
        // 1.2.
        Assert.Equal(new object[] { skill.ID, 1.2f }, new object[] { player.extraSkill.skillInfo.ID, player.Get<float>("SCALE_ATK") });
        // 500 draws reach all eight passive tags and no others.
        var drawn = Enumerable.Range(0, 500).Select(i => ShooterData.Instance.RandomBuySkill().tag).Distinct().OrderBy(t => t);
        Assert.Equal("BomberExtra CashExtra DmgSkill DropExtra ExpExtra GrenadeExtra HealExtra HpExtra", string.Join(" ", drawn));
    }

    [Fact]
    public void TheHudShowsHpTheLowHpWarningAndTheComboAndPauseStopsTimeUntilResumed()
    {
        var scene = CombatScenes.Battle();
        var enemy = scene.aiCamp.combatants[0];
        var player = scene.player;
        var pool = GameObjectPool.Instance;
        var lowHp = pool.FindComponent<UISprite>("blood_low");
        // An enemy hit takes 20 of the player's hp, so the label reads 980 and the bar 0.98.
        CombatScenes.Shoot(enemy, player);
        Frames(1);
        Assert.Equal("980", pool.FindComponent<UILabel>("war_01_healthnub01").text);
        Assert.Equal(0.98f, pool.FindComponent<UISprite>("war_01_health_01").fillAmount);
        Assert.False(lowHp.enabled);
        // At 200 hp a further hit brings up the low-hp warning and its tweens.
        player.characterInfo.currentHp = 200;
        CombatScenes.Shoot(enemy, player);
        Frames(1);
        Assert.True(lowHp.enabled && pool.FindComponent<TweenAlpha>("blood_low").enabled && pool.FindComponent<TweenScale>("war_01_item_01").enabled);
        // A kill of an enemy at 1 hp starts the combo at 1 and shows only the first combo sprite.
        // Ninety-five frames later it has faded and the count is back to 0.
        enemy.characterInfo.currentHp = 1;
        CombatScenes.Shoot(player, enemy);
        Frames(1);
        var combo = pool.FindComponent<UILabel>("combo_01_combotxt01");
        Assert.True(combo.enabled && combo.text == "1" && pool.FindComponent<UISprite>("combo_01").enabled && !pool.FindComponent<UISprite>("combo_02").enabled);
        Frames(95);
        Assert.True(!combo.enabled && Singleton<GameContext>.Instance.og_combo_count == 0);
        var ui = ShooterUIManager.Instance;
        var timer = GameManager.Instance.gameTimer;
        // Pause sets timeScale to 0, so the game timer holds. Resuming restores 1 and the timer
        // counts down again.
        UICamera.Click(pool.Find("war_01_pause_01"));
        Frames(1);
        float left = timer.CurrentTime;
        Frames(10);
        Assert.True(ui.currentStateName == "STATE_PAUSE" && pool.Find("pause_01panel").activeSelf && Time.timeScale == 0 && timer.CurrentTime == left);
        UICamera.Click(pool.Find("pause_01_btn01"));
        Frames(2);
        Assert.True(ui.currentStateName == "STATE_PLAYING" && !pool.Find("pause_01panel").activeSelf && Time.timeScale == 1 && timer.CurrentTime < left);
    }

    [Theory]
    [InlineData("pause_01_btn02", "ShooterLoadingMission", "Terrain_Desert_1")]
    [InlineData("pause_01_btn03", "ShooterLoading", "ShooterMain")]
    public void RestartOrQuitFromPauseLeavesTheBattle(string button, string loading, string level)
    {
        // Restart loads the mission's loading scene toward its terrain; quit loads the menu's
        // loading scene toward ShooterMain.
        CombatScenes.Battle();
        UICamera.Click(GameObjectPool.Instance.Find("war_01_pause_01"));
        Frames(1);
        UICamera.Click(GameObjectPool.Instance.Find(button));
        Frames(3);
        Assert.Equal(loading, Application.loadedLevelName);
        Assert.Equal(level, Jalrinor.Scenes.SceneManager.Instance.targetLevelName);
    }

    [Fact]
    public void AtZeroHpThePlayerDiesAndTheBattleIsLost()
    {
        var scene = CombatScenes.Battle();
        var player = scene.player;
        // 10 hp is below one enemy hit of 20, so the shot kills. The player and its tree stop, and
        // the game posts GameOver and shows the lose screen.
        player.characterInfo.currentHp = 10;
        CombatScenes.Shoot(scene.aiCamp.combatants[0], player);
        Frames(5);
        Assert.True(player.CurrentEnum == CombatantStateType.Die && !player.enabled && !player.behaviorTree.started);
        Assert.Equal(GameEvent.GameEventType.GameOver, GameManager.Instance.currentEvent);
        Assert.Equal("STATE_LOSE", ShooterUIManager.Instance.currentStateName);
    }

    [Fact]
    public void TheVehiclesGatlingFiresWhilePressedItsShieldHalvesDamageForItsTimeAndAnEmptyOneReloads()
    {
        InputCarrierController carrier;
        var scene = CombatScenes.Vehicle(out carrier);
        var enemy = CombatScenes.Target(scene.aiCamp.combatants[0], 30, 1.0f);
        var gun = carrier.weapon.weaponInfo;
        // While fire is held, the barrel spins and the strafe field of view narrows to 40.
        // Releasing stops the spin and returns it to 55, and no more rounds leave.
        CombatScenes.Press("war_01_fire_01", true);
        Frames(15);
        Assert.True(carrier.rotater.start && ShooterGameTricker.Instance.strafeFov == 40);
        Assert.True(gun.currentCart < 99 && enemy.characterInfo.currentHp < 300);
        CombatScenes.Press("war_01_fire_01", false);
        Frames(2);
        int cart = gun.currentCart;
        Frames(10);
        Assert.True(!carrier.rotater.start && ShooterGameTricker.Instance.strafeFov == 55 && gun.currentCart == cart);
        // The shield halves the enemy's 20 to 10; after 150 frames (5 s) it has ended and hits
        // take 20 again.
        CombatScenes.Press("war_01_shield_01", true);
        Frames(1);
        System.Func<int> hit = () => { int hp = carrier.characterInfo.currentHp; CombatScenes.Shoot(enemy, carrier); return hp - carrier.characterInfo.currentHp; };
        Assert.Equal(10, hit());
        Frames(150);
        Assert.Equal(20, hit());
        // An empty gun under fire reloads: it is still empty after 100 frames and full, at 100
        // rounds, after 150.
        gun.currentCart = 0;
        CombatScenes.Press("war_01_fire_01", true);
        Frames(100);
        Assert.True(carrier.CurrentEnum == CombatantStateType.Reload && gun.currentCart == 0);
        Frames(50);
        Assert.Equal(100, gun.currentCart);
    }

    [Fact]
    public void ThrownAndFiredItemsFlyToTheirTargetAndExplodeThroughGameManagerAndACasingFallsThenGoes()
    {
        var scene = CombatScenes.Battle();
        var player = scene.player;
        int power = player.Get<int>("POWER");
        var enemy = CombatScenes.Target(scene.aiCamp.combatants[0], 30, 1.0f);
        var other = CombatScenes.Target(scene.aiCamp.combatants[1], 45, 1.0f);
        // A casing started upward falls below -3 within 30 frames and is destroyed within 50.
        var casing = Scenes.Add<BulletItem>("casing");
        casing.Start(Vector3.up);
        Frames(30);
        Assert.True(casing.transform.position.y < -3);
        Frames(20);
        Assert.True(casing == null);
        // The grenade arcs above 5 on its way and is gone by frame 65, having taken 1.5 × POWER
        // and shaken the camera.
        var grenade = Scenes.Add<GrenadeItem>("grenade");
        grenade.skill = player.FindSkill<GrenadeSkill>();
        grenade.srcPosition = player.transform.position + Vector3.up;
        grenade.dstPosition = enemy.transform.position;
        grenade.Use(player);
        Frames(30);
        Assert.True(grenade.transform.position.y > 5 && enemy.characterInfo.currentHp == 300);
        Frames(35);
        Assert.True(grenade == null);
        Assert.Equal(300 - (int)(1.5f * power), enemy.characterInfo.currentHp);
        Assert.True(((IdleAction)scene.cameraAction.currentAction).shakeTime > 0);
        // The RPG item flies low with its smoke following it, then explodes on the enemy at 45 for
        // 2 × POWER.
        var rpg = Scenes.Add<RpgItem>("rpg");
        var smoke = Scenes.Add<ParticleEmitter>("smoke", rpg.gameObject);
        rpg.skill = AbsSkill.CreateSkill("SkillInfo_04");
        rpg.skill.user = player;
        rpg.velocity = new Vector3(0, 0, 30);
        rpg.srcPosition = player.transform.position + Vector3.up;
        rpg.dstPosition = other.transform.position;
        rpg.Use(player);
        Frames(20);
        Assert.True(smoke.emit && smoke.transform.position == rpg.transform.position && rpg.transform.position.y < 1);
        Frames(30);
        Assert.True(rpg == null);
        Assert.Equal(300 - 2 * power, other.characterInfo.currentHp);
    }

    [Fact]
    public void BulletTimeFollowsTheKillShotInRealTimeWhileTheGameIsSlowedAndEndsInTheHit()
    {
        var scene = CombatScenes.Battle();
        // A ray height of 1.6 aims at the head, and 1 hp makes the shot a kill.
        var enemy = CombatScenes.Target(scene.aiCamp.combatants[0], 30, 1.6f);
        enemy.characterInfo.currentHp = 1;
        var bt = Scenes.Add<BulletTime>("BulletTime", scene.root);
        bt.bulletTrans = Scenes.Go("bullet", bt.gameObject, typeof(TrailRenderer)).transform;
        bt.particleTrans = Scenes.Go("particle", bt.gameObject).transform;
        (bt.followCamera = Scenes.Add<Camera>("followCamera", bt.gameObject)).enabled = false;
        bt.particleTimers = new[] { Scenes.Add<ParticleTimer>("sparks", bt.bulletTrans.gameObject) };
        (bt.motionBlur = Scenes.Add<MotionBlur>("blur", bt.gameObject)).enabled = false;
        bt.cameraFov = 10;
        // Slows the game to 1/60 while the bullet is followed, so timeScale reads under 0.02
        // during the flight.
        ShooterGameTricker.Instance.timeScale = 1 / 60f;
        var end = enemy.transform.Find(BattleScene.Head).position + Vector3.up * 1.6f;
        bool ended = false;
        // The hit callback shoots the enemy when the bullet arrives; the end callback sets ended.
        bt.Shoot(scene.player.weapon, end, null, b => CombatScenes.Shoot(scene.player, enemy), b => ended = true, 0.01f);
        Frames(60);
        Assert.True(bt.followCamera.enabled && bt.motionBlur.enabled && Time.timeScale < 0.02f);
        Assert.InRange(bt.followCamera.fieldOfView, 10.1f, 12f);
        // After 60 frames the bullet is still more than 15 from the end and the enemy is unhurt.
        // Eighty frames later the bullet has arrived, the enemy is dead and the blur is off; ended
        // follows 20 frames after that.
        Assert.True(Vector3.Distance(bt.bulletTrans.position, end) > 15 && enemy.characterInfo.currentHp == 1);
        Frames(80);
        Assert.True(Vector3.Distance(bt.bulletTrans.position, end) < 0.5f && !bt.motionBlur.enabled && !ended);
        Assert.Equal(CombatantStateType.Die, enemy.CurrentEnum);
        Frames(20);
        Assert.True(ended);
    }

    [Fact]
    public void TheDebugTunersCameraAndTimeValuesReachTheActions()
    {
        var scene = CombatScenes.Battle();
        var idle = (IdleAction)scene.cameraAction.currentAction;
        var tricker = ShooterGameTricker.Instance;
        // Tuner values beyond the action's limits arrive capped, 150 as 100 and 5 as 1, while fov
        // 45 and timeScale 0.5 pass as set.
        tricker.idleRotateScale = 150;
        tricker.idleRotateT = 5;
        tricker.idleFov = 45;
        tricker.timeScale = 0.5f;
        Scenes.Add<ShooterGameTrickerUI>("tuner").OnGUI();
        Frames(1);
        Assert.True(idle.rotateScale == 100 && idle.rotateT == 1 && idle.cameraFov == 45 && Time.timeScale == 0.5f);
        // A 240-pixel drag with these values reaches the cover's 40-degree limit.
        UICamera.Drag(GameObjectPool.Instance.Find("drag"), new Vector2(240, 0));
        Assert.Equal(40, idle.euler.y);
        Frames(10);
        Assert.Equal(45, Camera.main.fieldOfView, 3);
    }
}
