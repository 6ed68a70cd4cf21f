/*
 * During Awake, sets widgetLayer to two below the depth of widgetInFrontOfMe; for example, depth 5
 * gives 3.
 */
using UnityEngine;

public class UISortBehavior : MonoBehaviour
{

        public UIWidget widgetInFrontOfMe;
        public int widgetLayer;

        void Awake()
        {
                widgetLayer = widgetInFrontOfMe.depth - 2;
        }

}
