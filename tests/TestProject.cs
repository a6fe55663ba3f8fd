using System;
using System.Collections.Generic;
using FormMakerLogic;

namespace Tests
{
    /// <summary>
    /// A fresh project in the place of ProjectLogic.Instance, where a program's own project logic puts
    /// itself; Dispose puts the earlier one back.
    /// </summary>
    internal sealed class TestProject : ProjectLogic, IDisposable
    {
        private readonly ProjectLogic old = Instance;

        public TestProject()
        {
            Instance = this;
        }

        public static void Use(ProjectLogic project)
        {
            Instance = project;
        }

        public void Dispose()
        {
            Instance = old;
        }
    }

    /// <summary>
    /// Records the notifications a project sends to its listeners.
    /// </summary>
    internal sealed class TestListener : IModelListener
    {
        public readonly List<ProjectLogic.NotificationType> Types = new List<ProjectLogic.NotificationType>();

        public void Update(ProjectLogic.NotificationType type, object obj)
        {
            Types.Add(type);
        }
    }
}
