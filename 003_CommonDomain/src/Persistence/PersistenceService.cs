using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Persistence.Initialization;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Mapper;
using Core.Mapper.Configuration;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Common.Domain.Persistence
{
    /// <summary>
    /// The app's root mementos (the state it remembers: the last watchlist, the cached watchlist symbols, chart
    /// settings…), one object per memento type, created on first use. The container hands the same objects to the
    /// classes that take a root memento (see RootMementoTypes). Made by the container (no file), they live as long as
    /// the process; kept in a file (<see cref="InFile"/>), those that the map modules map are read from it by
    /// <see cref="LoadAsync"/> and written to it by <see cref="SaveAsync"/>.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IPersistenceService))]
    public class PersistenceService : IPersistenceService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(PersistenceService));
        private readonly Dictionary<Type, IRootMemento> _mementos = new Dictionary<Type, IRootMemento>();
        private readonly string _filePath;
        private readonly Mapper _mapper;
        private readonly object _fileLock = new object();
        // The file's mementos not asked for yet, in their stored form, under their identity (the type's name).
        private Dictionary<string, JObject> _stored = new Dictionary<string, JObject>();
        private Task _loading = Task.CompletedTask;
        private long _saves, _written;

        public PersistenceService()
        {
        }

        private PersistenceService(string filePath, Mapper mapper)
        {
            _filePath = filePath;
            _mapper = mapper;
        }

        /// <summary>Keeps the mementos that the modules map in the file: one JSON object, each memento under its type's name.</summary>
        public static PersistenceService InFile(string filePath, IEnumerable<MapModule> mapModules, IMementoFactory mementoFactory) =>
            new PersistenceService(filePath, new Mapper(mapModules, mementoFactory.Create));

        /// <summary>The root memento types of the domain, which the container resolves through this service.</summary>
        public static IEnumerable<Type> RootMementoTypes => typeof(IRootMemento).Assembly.GetTypes()
            .Where(t => typeof(IRootMemento).IsAssignableFrom(t) && t.IsClass && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null);

        public IRootMemento GetMementoByType(Type type)
        {
            _loading.Wait();
            lock (_mementos)
            {
                if (!_mementos.TryGetValue(type, out var memento))
                {
                    if (!typeof(IRootMemento).IsAssignableFrom(type) || type.GetConstructor(Type.EmptyTypes) == null)
                        throw new InvalidOperationException($"{type.Name} is not a root memento");
                    _mementos[type] = memento = Restore(type) ?? (IRootMemento) Activator.CreateInstance(type);
                }
                return memento;
            }
        }

        public TMemento GetMementoBy<TMemento>() where TMemento : IRootMemento, new() => (TMemento) GetMementoByType(typeof(TMemento));

        /// <summary>Reads the file in the background; the first memento asked for waits until it is read.</summary>
        public void LoadAsync()
        {
            if (_filePath == null)
                return;
            _loading = Task.Run(() =>
            {
                try
                {
                    if (!File.Exists(_filePath))
                        return;
                    using (var reader = new JsonTextReader(new StreamReader(_filePath)) { FloatParseHandling = FloatParseHandling.Decimal })
                        _stored = JObject.Load(reader).Properties().Where(p => p.Value is JObject).ToDictionary(p => p.Name, p => (JObject) p.Value);
                    _logger.Info($"Read {_stored.Count} saved mementos from {_filePath}");
                }
                catch (Exception exception)
                {
                    _logger.Warn(exception, $"The saved state in {_filePath} cannot be read; the app starts without it");
                }
            });
        }

        /// <summary>Writes the mementos as they are now (those of the file not asked for yet as they were read); a later save that is written first wins.</summary>
        public Task SaveAsync()
        {
            if (_filePath == null)
                return Task.CompletedTask;
            try
            {
                _loading.Wait();
                var state = new JObject();
                long save;
                lock (_mementos)
                {
                    foreach (var stored in _stored)
                        state[stored.Key] = stored.Value;
                    foreach (var memento in _mementos.Where(m => _mapper.GetMap(m.Key) != null))
                        state[memento.Key.Name] = _mapper.Write(memento.Value);
                    save = ++_saves;
                }
                var text = state.ToString(Formatting.Indented);
                return Task.Run(() => Write(save, text));
            }
            catch (Exception exception)
            {
                _logger.Error(exception, "The app's state cannot be saved");
                return Task.CompletedTask;
            }
        }

        private void Write(long save, string text)
        {
            lock (_fileLock)
            {
                if (save < _written)
                    return;
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(_filePath));
                    File.WriteAllText(_filePath + ".new", text);
                    File.Move(_filePath + ".new", _filePath, true);
                    _written = save;
                }
                catch (Exception exception)
                {
                    _logger.Error(exception, $"The app's state cannot be written to {_filePath}");
                }
            }
        }

        private IRootMemento Restore(Type type)
        {
            if (!_stored.Remove(type.Name, out var stored))
                return null;
            try
            {
                var memento = (IRootMemento) _mapper.Read(stored, type);
                _logger.Info($"{type.Name} restored from the saved state");
                return memento;
            }
            catch (Exception exception)
            {
                _logger.Warn(exception, $"The saved {type.Name} cannot be read; it starts empty");
                return null;
            }
        }
    }
}
