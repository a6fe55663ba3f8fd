using System;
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
}
