/*
 * The open project: its model, the unsaved-changes flag and the listeners that are
 * told about changes. A program's own project logic replaces Instance with a subclass.
 */
using System.Collections.Generic;
using FormMakerLogic.Model;

namespace FormMakerLogic
{
    public class ProjectLogic
    {
        public enum NotificationType
        {
            ProjectModified,
            Populate,
            UpdateTemplates,
            ExpandFormFieldsTreeViewAll,
            ARTICLELISTUPDATED
        }

        private static ProjectLogic _instance;

        public static ProjectLogic Instance
        {
            get { return _instance ?? (_instance = new ProjectLogic()); }
            protected set { _instance = value; }
        }

        public DataModel Model { get; protected set; }
        private bool _dirty;

        /// <summary>
        /// Marking the project dirty tells the listeners ProjectModified.
        /// </summary>
        public bool Dirty
        {
            get { return _dirty; }
            set
            {
                _dirty = value;
                if (value)
                {
                    Update(NotificationType.ProjectModified, null);
                }
            }
        }

        public List<IModelListener> Listeners { get; } = new List<IModelListener>();

        public ProjectLogic() : this(new DataModel())
        {
        }

        protected ProjectLogic(DataModel model)
        {
            Model = model;
        }

        /// <summary>
        /// Tells every listener at once (listeners added meanwhile are told next time).
        /// </summary>
        public void Update(NotificationType type, object obj)
        {
            foreach (IModelListener l in Listeners.ToArray())
            {
                l.Update(type, obj);
            }
        }
    }
}
