/*
 * Builds room 92 with swipe input on: a disabled socket, a hidden swipeable HandleIn whose child
 * HandleInOn sprite is off, and a Handle key whose target is the socket.
 */
using System.Collections.Generic;
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>Room 92: take the handle, put it in the socket by the door and pull it down.</summary>
    public static class Level92
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController92>(92);
            r.touch.swipeObj = true;
            var socket = r.Obj("Socket", 1.6f, 1.5f).GetComponent<Collider2D>();
            socket.enabled = false;
            var handleIn = r.Obj("HandleIn", 1.6f, 1.5f, "SwipeObject");
            handleIn.SetActive(false);
            // As a child of HandleIn it stays hidden while HandleIn is inactive, and it sits half
            // a unit below HandleIn.
            var on = r.Obj("HandleInOn", 1.6f, 1f, "Untagged", handleIn.transform).GetComponent<SpriteRenderer>();
            on.enabled = false;
            Set(r.level, "m_handleInOff", handleIn.GetComponent<SpriteRenderer>());
            Set(r.level, "m_handleInOn", on);
            Set(r.level, "l_collidersOff", new List<Collider2D> { handleIn.GetComponent<Collider2D>() });

            var handle = r.Key("Handle", -1.8f, -2.5f, "QuestObject", socket);
            handle.objectOn = handleIn;
            // Taking the handle messages the object of r.game with f_TakeHandleToInventory, not
            // the level controller.
            handle.objSendTake = r.game.gameObject;
            handle.methodNameTake = "f_TakeHandleToInventory";
            Set(r.level, "m_handleOutSprRend", handle.GetComponent<SpriteRenderer>());
        }
    }
}
