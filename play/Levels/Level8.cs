/*
 * Builds room 8: a floor with an extra trigger, a trigger candle, and a trigger curtain with its
 * hidden fire. The torch lies at a rest point and carries fire and fall components that share the
 * controller.
 */
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>Room 8: light the torch at the candle, then hold it to the curtain over the door until it burns.</summary>
    public static class Level8
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController8>(8);
            r.touch.moveObj = true;
            var floor = r.Obj("Floor", 0f, -3.2f, "Floor");
            floor.transform.localScale = new Vector3(6f, 0.6f, 1f);
            // The added trigger's local size of 1 by 1.5, under the floor's 6 by 0.6 scale, covers
            // 6 by 0.9 world units.
            var floorTrigger = floor.AddComponent<BoxCollider2D>();
            floorTrigger.size = new Vector2(1f, 1.5f);
            floorTrigger.isTrigger = true;
            r.Obj("Candle", 1.8f, 0.5f, "Player").GetComponent<Collider2D>().isTrigger = true;

            var curtain = r.Obj("Curtain", 0f, 1.8f, "CanOpenDoor");
            curtain.transform.localScale = new Vector3(1.6f, 2.6f, 1f);
            r.level.curtainCollider = curtain.GetComponent<Collider2D>();
            r.level.curtainCollider.isTrigger = true;
            // curtainSprite is a list, and this adds the curtain's single renderer to it.
            r.level.curtainSprite.Add(curtain.GetComponent<SpriteRenderer>());
            Set(r.level, "curtainObj", curtain);
            r.level.burnCurtain = Obj("CurtainFire", null, 0f, 1.8f);
            r.level.burnCurtain.SetActive(false);

            var rest = Obj("TorchRest", null, -1.5f, -2.75f);
            // The rest point is turned 90 degrees, and the torch copies that angle so it starts
            // lying on its side there.
            rest.transform.eulerAngles = new Vector3(0f, 0f, 90f);
            var torch = Obj("Torch", null, -1.5f, -2.75f, "QuestObject");
            torch.transform.eulerAngles = rest.transform.eulerAngles;
            torch.transform.localScale = new Vector3(0.3f, 1f, 1f);
            torch.AddComponent<SpriteRenderer>().sprite = Blank("Torch");
            torch.AddComponent<PolygonCollider2D>();
            // A default Rigidbody2D is dynamic, so the torch falls under gravity and collides
            // through its polygon collider.
            torch.AddComponent<Rigidbody2D>();
            var flame = Obj("TorchFlame", torch.transform);
            // The flame is a child of the torch and stays hidden until lit.
            flame.SetActive(false);
            var fire = torch.AddComponent<FireTourchCollide>();
            fire.levelController = r.level;
            fire.fireObjParticle = flame;
            var fall = torch.AddComponent<TourchCollide>();
            fall.levelController = r.level;
            // The rest point is kept as the torch's horizontal position.
            fall.horizontalTouchPosition = rest.transform;
            r.level.tourchTransform = Add<SpriteRenderer>("TorchSprite", torch.transform).transform;
            // The upright marker is a child of the torch.
            r.level.verticalTouchPosition = Obj("TorchSpriteUpright", torch.transform).transform;
        }
    }
}
