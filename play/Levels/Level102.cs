/*
 * Builds room 102 on the shared frame with swiping turned on. It adds a swipeable painting, a
 * knife key hidden at the painting's spot, a toy whose collider is off, and three keypad buttons
 * whose middle one gives way to a socket and a hidden Z piece. It also adds a light switch with a
 * hidden wall code.
 */
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>
    /// Room 102: the painting swiped right shows a knife; the knife cuts the toy's stitches and gives the Z piece, which fits
    /// the keypad's empty socket as its missing Button2. The light switch lights the code on the wall ("21"), tapped on the keypad.
    /// </summary>
    public static class Level102
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController102>(102);
            r.touch.swipeObj = true;
            var painting = r.Obj("Painting", -1.5f, 3.2f, "SwipeObject");
            painting.transform.localScale = new Vector3(1.4f, 1.2f, 1f);

            var toy = r.Obj("Toy", 1.8f, -1.2f, "Toy");
            toy.GetComponent<Collider2D>().enabled = false;
            Set(r.level, "m_stitchesSprRend", Add<SpriteRenderer>("Stitches", toy.transform));
            // The knife starts inactive at the painting's position. Its target is the Toy-tagged
            // toy, and objSend and methodName name f_UseKnife on the GameController's object.
            var knife = r.Key("Knife", -1.5f, 3.2f, "Toy", toy.GetComponent<Collider2D>());
            knife.transform.localScale = Vector3.one * 0.5f;
            knife.objSend = r.game.gameObject;
            knife.methodName = "f_UseKnife";
            knife.gameObject.SetActive(false);
            Set(r.level, "m_knifeToInventory", knife.gameObject);

            // The buttons sit at x -1, 0 and 1 with the numbers "1" to "3", and their sprites
            // start hidden.
            var buttons = new Collider2D[3];
            for (int i = 0; i < 3; i++)
            {
                var button = r.Obj("Button" + (i + 1), -1f + i, -2.8f);
                button.transform.localScale = Vector3.one * 0.8f;
                button.GetComponent<SpriteRenderer>().enabled = false;
                var info = button.AddComponent<Level6ButtonInfo>();
                info.num = (i + 1).ToString();
                info.m_spriteRend = button.GetComponent<SpriteRenderer>();
                buttons[i] = button.GetComponent<Collider2D>();
            }
            Set(r.level, "buttonsSprites", buttons);
            // Button2 is hidden, and the socket takes its place at (0, -2.8) with its collider
            // off. The Z piece is built directly rather than through Key, so it keeps the Untagged
            // tag, and it carries Button2 as its objectOn.
            buttons[1].gameObject.SetActive(false);
            var socket = r.Obj("Socket", 0f, -2.8f, "Socket");
            socket.GetComponent<Collider2D>().enabled = false;
            var z = r.Obj("ZPiece", 0f, 0f, "Untagged").AddComponent<InventoryKeyCollide>();
            z.itemWillCollideWith = "Socket";
            z.questObjectCollider = socket.GetComponent<Collider2D>();
            z.objectOn = buttons[1].gameObject;
            z.gameObject.SetActive(false);
            Set(r.level, "m_ZToInventory", z);

            var lightSwitch = r.Obj("LightSwitch", 2.2f, 1.5f).AddComponent<Level102LightSwitch>();
            lightSwitch.transform.localScale = Vector3.one * 0.6f;
            var on = Add<SpriteRenderer>("SwitchOn", lightSwitch.transform);
            // WallCode has no parent and is placed on its own, and both it and SwitchOn start
            // disabled.
            var code = Add<SpriteRenderer>("WallCode");
            code.transform.position = new Vector3(-1.5f, 0.8f, 0f);
            on.enabled = code.enabled = false;
            Set(lightSwitch, "m_ownSpriteRend", on);
            Set(lightSwitch, "m_lightF", code);
        }
    }
}
