/*
 * Builds every prefab the game registers as an asset: one enemy per EnemyType value, six
 * backgrounds, the antenna and the aid, plus the hero that the Game scene builds directly.
 * Controller and Attack assemble animator state machines, Person wraps a machine into a character
 * with hit zones, and the per-prefab methods add hit boxes, emitters and tuned fields on top.
 * Order matters here. Person attaches a zone to each state it finds, so every state must exist
 * before it runs. Later Parts.Set calls also overwrite earlier values for the same field.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Prefabs
{
    /// <summary>
    /// All registrations run inside the callback handed to Host.Build. The keys "Antena" and "Aid"
    /// match the Resources.Load calls in Scenes.Game.
    /// </summary>
    public static void Register()
    {
        Host.Build(() =>
        {
            foreach (EnemyType type in Enum.GetValues(typeof(EnemyType)))
            {
                Host.RegisterAsset("Enemies/" + type, Enemy(type));
            }

            // Six backgrounds, under the keys "Backgrounds/0" to "Backgrounds/5".
            for (int i = 0; i < 6; i++)
            {
                Host.RegisterAsset("Backgrounds/" + i, Background(i));
            }

            Host.RegisterAsset("Antena", Antena());
            Host.RegisterAsset("Aid", Aid());
        });
    }

    /// <summary>
    /// This is the shared state machine for the hero and most enemies. Each attack trigger becomes
    /// a state named by stripping " Trigger", e.g. "Far Attack Trigger" gives "Far Attack". Every
    /// such state gets a child with the fixed name "Attack", which is the hit box Enemy adds.
    /// </summary>
    public static RuntimeAnimatorController Controller(float walkSpeed, bool hurt, params string[] attackTriggers)
    {
        var c = new RuntimeAnimatorController();
        c.AddState("Stand", 1, true, "Stand State");
        c.AddState("Walk", 1, true, "Stand State").SetRootSpeed(walkSpeed);
        foreach (string trigger in attackTriggers)
        {
            Attack(c, trigger.Replace(" Trigger", ""), "Attack", trigger);
        }

        c.AddState("Hit", 0.3f, false, "Hit State").SetNext("Stand");
        c.AddState("Lying", 1, true, "Sleep");
        c.AddState("Get Up", 0.5f, false, "Sleep").SetNext("Stand");
        c.AddState("Looped");
        c.AddState("Bite");
        // These transitions have no source state. Only characters built with hurt get the four
        // damage triggers into Hit, so bosses have none of them.
        foreach (string trigger in hurt ? new[] { "Damage Simple", "Damage Power", "Damage Lift Up", "Kickback" } : new string[0])
        {
            c.AddTransition(null, "Hit").OnTrigger(trigger);
        }

        c.AddTransition(null, "Looped").OnTrigger("Looped Damage");
        // Looped goes back to Stand once the integer "Looped Damage Index" is 0.
        c.AddTransition("Looped", "Stand").OnInt("Looped Damage Index", 0);
        // A stunned Hit falls to Lying. Lying is left only through the "Get Up" trigger, and Get
        // Up then returns to Stand.
        c.AddTransition("Hit", "Lying").OnBool("Stunned", true);
        c.AddTransition("Lying", "Get Up").OnTrigger("Get Up");
        // These transitions name the state "Attack", which exists only when "Attack Trigger" was
        // among the triggers.
        c.AddTransition("Attack", "Bite").OnBool("Looped Attack", true);
        c.AddTransition("Bite", "Stand").OnBool("Looped Attack", false);
        c.AddTransition("Stand", "Walk").OnBool("Forward", true);
        c.AddTransition("Walk", "Stand").OnBool("Forward", false);
        return c;
    }

    /// <summary>
    /// Adds the same trigger from both Stand and Walk. A skin of 0 or more also requires "Skin
    /// Index" to equal it, which lets the hero's three attack states share "Attack Trigger" and
    /// differ by weapon. The default of -1 adds no such condition.
    /// </summary>
    public static AnimatorState Attack(RuntimeAnimatorController c, string state, string child, string trigger, int skin = -1)
    {
        foreach (string from in new[] { "Stand", "Walk" })
        {
            var transition = c.AddTransition(from, state).OnTrigger(trigger);
            if (skin >= 0)
            {
                transition.OnInt("Skin Index", skin);
            }
        }

        // Returns the new state, tagged "Attack State" with Stand as its next state, so callers
        // can chain further settings.
        return c.AddState(state, 0.5f, false, "Attack State").AddChild(child).SetNext("Stand");
    }

    /// <summary>
    /// Builds the character root: an Animator running the controller, a Pelvis at height 1 holding
    /// the Body picture, and two zones.
    /// </summary>
    public static BasePersonController Person(Type type, string name, bool isPlayer, float health, RuntimeAnimatorController controller)
    {
        var go = Parts.Child(null, name);
        Parts.Add<Animator>(go).runtimeAnimatorController = controller;
        var pelvis = Parts.Child(go, "Pelvis", 0, 1);
        Parts.Picture(pelvis, "Body");
        // The Hit Zone box is centered at (0, 1), 1 wide and 2 tall, covering heights 0 to 2. The
        // Low Zone is 2 wide and 0.5 tall near the ground, and it starts inactive.
        Parts.Box(Parts.Part<HitZone>(go, "Hit Zone"), 0, 1, 1, 2);
        Parts.Box(Parts.Part<HitZone>(go, "Low Zone"), 0, 0.25f, 2, 0.5f).gameObject.SetActive(false);
        // Each state gets a zone child: Low Zone for Lying, Hit Zone for every other state. States
        // added to the controller after this loop get none.
        foreach (var state in controller.States)
        {
            state.AddChild(state.Name == "Lying" ? "Low Zone" : "Hit Zone");
        }

        // The type must derive from BasePersonController, or the cast throws.
        var person = (BasePersonController)go.AddComponent(type);
        return Parts.Set(person, "_isPlayer", isPlayer, "_health", health, "_pelvis", pelvis.transform, "_shadow", Parts.Picture(go, "Shadow"));
    }

    /// <summary>
    /// Creates an inactive attack box in front of the owner. The box spans x from 0.25 to 0.25 +
    /// reach and heights 0 to 2. Reach 2 centers it at 1.25; reach 3 centers it at 1.75.
    /// </summary>
    public static HitElement HitBox(GameObject parent, string name, float damage, Vector2 push, int weapon = -1, float reach = 2)
    {
        var hit = Parts.Part<HitElement>(parent, name, "_damage", damage, "_push", push, "_weaponIndex", weapon);
        hit.gameObject.SetActive(false);
        return Parts.Box(hit, 0.25f + reach * 0.5f, 1, reach, 2);
    }

    /// <summary>
    /// Places an Emitter child at (1, y) with an inactive Projectile under it. The projectile deals
    /// damage 1, pushes (3, 2) and has a 0.5 by 0.5 box. The emitter's own transform serves as its
    /// origin.
    /// </summary>
    public static ProjectileEmitter Emitter(GameObject parent, float y, Vector2 speed)
    {
        var emitter = Parts.Add<ProjectileEmitter>(Parts.Child(parent, "Emitter", 1, y));
        var projectile = Parts.Part<FlyingHitElement>(emitter.gameObject, "Projectile", "_damage", 1, "_push", new Vector2(3, 2), "_speed", speed,
            "_launcHitElements", new FlyingHitElement[0]);
        Parts.Box(projectile, 0, 0, 0.5f, 0.5f).gameObject.SetActive(false);
        return Parts.Set(emitter, "_origin", emitter.transform, "_projectile", projectile);
    }

    /// <summary>
    /// The hero passes no triggers to Controller. Instead, three states "Attack 0" to "Attack 2"
    /// all fire on "Attack Trigger" and are told apart by Skin Index. Each one activates the hit
    /// box of the same name made below.
    /// </summary>
    public static HeroController Hero()
    {
        var c = Controller(5, true);
        for (int i = 0; i < 3; i++)
        {
            Attack(c, "Attack " + i, "Attack " + i, "Attack Trigger", i);
        }

        // Shoot carries the events ShootLeft at 0.25 and ShootRight at 0.75. It is left when Shoot
        // turns false, or for Walk when Forward turns true.
        c.AddState("Jump", 0.8f, false, "Air State").SetNext("Stand").AddBehaviour(new Jump());
        c.AddState("Shoot", 0.2f, true, "Shoot State").AddEvent(0.25f, "ShootLeft").AddEvent(0.75f, "ShootRight").AddBehaviour(new SetHeroDirection());
        c.AddTransition("Stand", "Jump").OnTrigger("Jump Trigger");
        c.AddTransition("Walk", "Jump").OnTrigger("Jump Trigger");
        c.AddTransition("Stand", "Shoot").OnBool("Shoot", true);
        c.AddTransition("Shoot", "Walk").OnBool("Forward", true);
        c.AddTransition("Shoot", "Stand").OnBool("Shoot", false);

        var hero = (HeroController)Person(typeof(HeroController), "Hero", true, 5, c);
        var go = hero.gameObject;
        // Spine sits 0.5 above the pelvis. The weapon pictures, shoulders and muzzle particles
        // hang from it.
        var spine = Parts.Child(hero.Pelvis.gameObject, "Spine", 0, 0.5f);
        string[] weapons = { "Sword", "Hammer", "Scythe" };
        for (int i = 0; i < 3; i++)
        {
            // Only the first weapon, the sword, starts visible. Skin indexes follow the order of
            // the weapons array.
            Parts.Add<WeaponSkinItem>(Parts.Picture(spine, weapons[i], 0.5f, 0, i == 0).gameObject, "_skinIndex", i, "_isWeapon", true);
            // The hit box name "Attack i" matches the attack state's child. Damage is 1 + 0.5i,
            // giving 1, 1.5 and 2.
            HitBox(go, "Attack " + i, 1 + i * 0.5f, new Vector2(2, 0), i);
        }

        // particles hangs a system on the spine or on the root, while audio always goes on the
        // root.
        Func<string, bool, ParticleSystem> particles = (name, onSpine) => Parts.Part<ParticleSystem>(onSpine ? spine : go, name);
        Func<string, AudioSource> audio = name => Parts.Part<AudioSource>(go, name);
        // The energy particles and energy hit elements are built per weapon in the weapons order,
        // so their indexes line up with the weapon index. Each energy hit element starts inactive,
        // deals 3 and has a 2 by 3 box centered at (1, 1).
        return Parts.Set(hero, "_spine", spine.transform, "_leftShoulder", Parts.Child(spine, "Left Shoulder").transform,
            "_rightShoulder", Parts.Child(spine, "Right Shoulder").transform, "_x", Parts.Picture(go, "X", 0, 3).transform,
            "_leftMuzzleParticles", particles("Left Muzzle", true), "_rightMuzzleParticles", particles("Right Muzzle", true),
            "_shootHitParticles", particles("Shoot Hit", false), "_shootKickbackParticles", particles("Shoot Kickback", false),
            "_shootAudio", audio("Shoot Audio"), "_shootHitAudio", audio("Shoot Hit Audio"), "_shootKickbackAudio", audio("Shoot Kickback Audio"),
            "_energyReadyAudio", audio("Energy Ready Audio"), "_shootEnergyReadyParticle", Inactive(particles("Shoot Energy Ready", false)),
            "_energyReadyParticles", weapons.Select(w => Inactive(particles(w + " Energy Ready", false))).ToArray(),
            "_energyHitElements", weapons.Select((w, i) => Inactive(Parts.Box(Parts.Part<FlyingHitElement>(go, w + " Energy", "_damage", 3,
                "_push", new Vector2(5, 5), "_weaponIndex", i, "_launcHitElements", new FlyingHitElement[0]), 1, 1, 2, 3))).ToArray());
    }

    /// <summary>
    /// Builds one enemy from three tables keyed by type: stats, attack triggers and component
    /// class. Type-specific additions follow after that.
    /// </summary>
    public static EnemyController Enemy(EnemyType type)
    {
        // Boss status follows the enum's numeric order: Tumulus and every value after it count as
        // bosses.
        bool boss = type >= EnemyType.Tumulus;
        // Stats are (health, flying height, attack range). Unlisted types fall back to 100, 0, 4
        // for bosses and to 4, 0, 2 for the rest.
        var (health, fly, range) = type switch
        {
            EnemyType.Lower => (3f, 0f, 2f),
            EnemyType.FlyingThorn => (2f, 4f, 7f),
            EnemyType.Dog => (2f, 0f, 1.5f),
            EnemyType.Drone => (1f, 3f, 5f),
            EnemyType.Bull => (8f, 0f, 2.5f),
            EnemyType.Tentacle => (3f, 0f, 4f),
            EnemyType.FinalDemon => (150f, 0f, 4f),
            _ => (boss ? 100f : 4f, 0f, boss ? 4f : 2f),
        };
        string[] attacks = type switch
        {
            EnemyType.Tumulus => new[] { "Attack Trigger", "Thorn Trigger" },
            EnemyType.Saw => new[] { "Attack Trigger", "Far Attack Trigger" },
            EnemyType.Worm => new[] { "Attack L Trigger", "Attack R Trigger", "Attack Up Trigger" },
            EnemyType.FinalDemon => new[] { "Ground Attack Trigger", "Up Attack Trigger" },
            _ => new[] { "Attack Trigger" },
        };

        // Bosses walk at 3 instead of 4 and get no hurt transitions into Hit.
        var c = Controller(boss ? 3 : 4, !boss, attacks);
        if (type == EnemyType.Tentacle)
        {
            // The tentacle replaces the shared machine. It waits in Hidden until "Show Trigger",
            // then cycles between Stand and Attack.
            c = new RuntimeAnimatorController();
            c.AddState("Hidden");
            c.AddState("Stand", 1.5f, false, "Stand State").SetNext("Attack");
            c.AddState("Attack", 0.5f, false, "Attack State").AddChild("Attack").SetNext("Stand");
            c.AddTransition("Hidden", "Stand").OnTrigger("Show Trigger");
        }
        else if (type == EnemyType.Fighter)
        {
            c.AddState("Combo 4", 1, false, "Attack State").AddChild("Attack").SetNext("Stand").AddBehaviour(new Jump());
            c.AddTransition("Attack", "Combo 4").OnTrigger("Combo 4");
        }
        else if (type == EnemyType.Tumulus)
        {
            // The Thorn state exists only because the Tumulus trigger list includes "Thorn
            // Trigger"; otherwise Find would return null.
            c.States.Find(s => s.Name == "Thorn").AddEvent(0.5f, "GroundHit");
            // Walk Attack attaches the Attack hit box while the enemy moves at root speed 3.
            c.AddState("Walk Attack", 1, true).SetRootSpeed(3).AddChild("Attack");
            c.AddTransition("Stand", "Walk Attack").OnTrigger("Walk Trigger");
            c.AddTransition("Walk", "Walk Attack").OnTrigger("Walk Trigger");
            c.AddTransition("Walk Attack", "Stand").OnBool("Forward", false);
        }

        Type component = type switch
        {
            EnemyType.Drone => typeof(FlyingDrone),
            EnemyType.Tentacle => typeof(Tentacle),
            EnemyType.Tumulus => typeof(Tumulus),
            EnemyType.Fighter => typeof(Fighter),
            EnemyType.Saw => typeof(Saw),
            EnemyType.Witch => typeof(Witch),
            EnemyType.Worm => typeof(Worm),
            EnemyType.FinalDemon => typeof(FinalDemon),
            _ => typeof(EnemyController),
        };

        // All states are in place at this point, so Person attaches a zone to every one of them.
        var enemy = (EnemyController)Person(component, type.ToString(), false, health, c);
        var go = enemy.gameObject;
        // Bosses start at x 5 and are mirrored by a negative x scale. Bosses and the Bull are 1.5
        // times larger.
        go.transform.position = new Vector3(boss ? 5 : 0, 0, 0);
        float scale = boss || type == EnemyType.Bull ? 1.5f : 1;
        go.transform.localScale = new Vector3(boss ? -scale : scale, scale, scale);
        // Bosses and the tentacle also get a solid 1 by 2 collider whose bottom sits at the
        // origin.
        if (boss || type == EnemyType.Tentacle)
        {
            var solid = go.AddComponent<BoxCollider2D>();
            solid.size = new Vector2(1, 2);
            solid.offset = new Vector2(0, 1);
        }

        // The attack box reaches 3 for bosses and 2 for everyone else.
        var attack = HitBox(go, "Attack", 1, new Vector2(5, 3), -1, boss ? 3 : 2);
        // _minDistance is 30 % of the range, e.g. 0.75 for the Bull's 2.5. Later Set calls below
        // replace some of these values for specific types.
        Parts.Set(enemy, "_flyingHeight", fly, "_attackRange", range, "_minDistance", range * 0.3f, "_attackMinDelay", 1, "_attackMaxDelay", 2, "_afterAttackDelay", 1.5f);
        switch (type)
        {
            case EnemyType.FlyingThorn:
                Parts.Add<ProjectileLauncher>(go, "_emitters", new[] { Emitter(go, 1, new Vector2(8, -4)) });
                // The Attack state already exists from Controller, so the projectile behaviour can
                // be added after Person.
                c.States.Find(s => s.Name == "Attack").AddBehaviour(new LaunchProjectile());
                break;
            case EnemyType.Dog:
                Parts.Set(attack, "_loopedDamageIndex", 1);
                Parts.Set(enemy, "_hasLoopedAtack", true);
                break;
            case EnemyType.Shield:
            case EnemyType.RedShield:
                // RedShield carries twice the Shield's value, 6 against 3.
                Parts.Set(enemy, "_shield", type == EnemyType.Shield ? 3 : 6, "_shieldObject", Parts.Picture(go, "Shield", 0.5f, 1).gameObject);
                break;
            case EnemyType.Drone:
                // The Drone attacks on a fixed 0.5 delay, replacing the 1 to 2 range set above.
                Parts.Set(enemy, "_audio", Parts.Part<AudioSource>(go, "Buzz"), "_attackMinDelay", 0.5f, "_attackMaxDelay", 0.5f);
                break;
            case EnemyType.Lava:
                Parts.Set(enemy, "_attackedWeaponIndex", 1);
                break;
            case EnemyType.Tentacle:
                Parts.Set(enemy, "_instantDeath", true);
                break;
            case EnemyType.Fighter:
                Parts.Set(enemy, "_zone", 12);
                break;
            case EnemyType.Saw:
                Parts.Set(enemy, "_spinElement", HitBox(go, "Spin", 1, new Vector2(5, 3), -1, 3));
                break;
            case EnemyType.Witch:
                // The Witch's emitter sits 8 up and fires straight down at speed 8.
                Parts.Set(enemy, "_shield", 100, "_shieldObject", Parts.Part<ParticleSystem>(go, "Shield").gameObject,
                    "_bloodAndShield", Parts.Child(go, "Blood And Shield").transform, "_projectileEmitter", Emitter(go, 8, new Vector2(0, -8)));
                break;
            case EnemyType.Worm:
            case EnemyType.FinalDemon:
                Parts.Set(enemy, "_projectileEmitter", Emitter(go, 1, new Vector2(10, 0)));
                break;
        }

        // This runs last, so these boss settings override anything set above, including
        // _instantDeath.
        if (boss)
        {
            Parts.Set(enemy, "_instantDeath", true, "_canBeHitWhenDead", false, "_hitPush", false, "_powerDamage", false,
                "_liftUpDamage", false, "_liftDownDamage", false);
        }

        return enemy;
    }

    /// <summary>
    /// Background i tints the underground red by 0.1i, from black at 0 to 0.5 red at 5. The layer
    /// type is taken from the element type of the private _layers array field. One instance is
    /// created with Activator (allowing a non-public constructor), filled through Parts.Set and
    /// stored in a one-element array.
    /// </summary>
    public static Background Background(int index)
    {
        var background = Parts.Part<Background>(null, "Background " + index, "_groundSprite", new Sprite("Ground", 1000, 100), "_groundY", -0.5f,
            "_upGroundSprite", new Sprite("Up Ground", 1000, 100), "_upGroundY", 8, "_undergroundColor", new Color(0.1f * index, 0, 0));
        var type = typeof(Background).GetField("_layers", BindingFlags.Instance | BindingFlags.NonPublic).FieldType.GetElementType();
        var layers = Array.CreateInstance(type, 1);
        // One tree layer placed between x 4 and 8 and between y 1 and 3, with parallax 0.5.
        layers.SetValue(Parts.Set(Activator.CreateInstance(type, true), "sprites", new[] { Parts.Blank("Tree") }, "spritesObjects", new GameObject[0],
            "minX", 4, "maxX", 8, "minY", 1, "maxY", 3, "parallax", 0.5f), 0);
        return Parts.Set(background, "_layers", layers);
    }

    /// <summary>
    /// The antenna uses the shared machine with walk speed 0, minus the Sleep-tagged states Lying
    /// and Get Up and every transition into or out of Lying. Hit therefore has no route to Lying.
    /// The removal happens before Person, so the removed states get no zone.
    /// </summary>
    public static Antena Antena()
    {
        var c = Controller(0, true);
        c.States.RemoveAll(s => s.Tag == "Sleep");
        c.Transitions.RemoveAll(t => t.From == "Lying" || t.To == "Lying");
        var antena = (Antena)Person(typeof(Antena), "Antena", true, 20, c);
        return Parts.Set(antena, "_beepAudio", Parts.Part<AudioSource>(antena.gameObject, "Beep"));
    }

    public static Aid Aid()
    {
        var aid = Parts.Part<Aid>(null, "Aid");
        // Heal starts inactive with a duration of 1.
        var heal = Inactive(Parts.Part<ParticleSystem>(aid.gameObject, "Heal"));
        heal.duration = 1;
        return Parts.Set(aid, "_graphics", Parts.Picture(aid.gameObject, "Graphics").gameObject, "_idle", Parts.Part<ParticleSystem>(aid.gameObject, "Idle"),
            "_heal", heal, "_sound", Parts.Part<AudioSource>(aid.gameObject, "Sound"));
    }

    /// <summary>
    /// Deactivates the component's object and returns the component so the call can be used inline.
    /// </summary>
    private static T Inactive<T>(T component) where T : Component
    {
        component.gameObject.SetActive(false);
        return component;
    }
}
