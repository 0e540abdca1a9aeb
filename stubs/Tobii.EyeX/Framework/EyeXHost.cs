// Stand-in for the EyeX SDK host (Tobii.EyeX.Framework): holds the program's interactor agents, the connection switch and the engine context.
using System;
using System.Collections.Generic;
using Tobii.EyeX.Model;
using Tobii.EyeX.Wpf;

namespace Tobii.EyeX.Framework
{
    public class EyeXHost : IDisposable
    {
        private readonly List<WpfInteractorAgent> _interactorAgents = new List<WpfInteractorAgent>();

        public IContext Context { get; } = new EngineContext();
        public IReadOnlyList<WpfInteractorAgent> InteractorAgents => _interactorAgents;
        public bool IsConnectionEnabled { get; private set; }

        public void AddInteractorAgent(WpfInteractorAgent agent, object options)
        {
            _interactorAgents.Add(agent);
        }

        public void EnableConnection()
        {
            IsConnectionEnabled = true;
        }

        public void Dispose()
        {
            IsConnectionEnabled = false;
            _interactorAgents.Clear();
        }
    }
}
