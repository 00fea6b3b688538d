using System;

namespace RenbeRio.Modules
{
    /// <summary>
    /// The activity panel (Panel_Activity), opened from the hall and from the activity pop-up; it
    /// shows what ActivityController fetched.
    /// </summary>
    public class ActivityView : ModuleView
    {
        public ActivityView(String name) : base(name)
        {
        }

        public override void OnCreate()
        {
            Controller = ActivityController.Singleton;
        }
    }
}
