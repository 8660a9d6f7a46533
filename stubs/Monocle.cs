// Stand-in for the Monocle engine.
using System.Collections;
using System.Xml.Linq;
using Microsoft.Xna.Framework;

namespace Monocle;

public class Component { }

public class Entity(Vector2 position, Hitbox collider = null) {
    public Vector2 Position = position;
    public Scene Scene;
    public Hitbox Collider = collider;
    public List<Component> Components = new();
    public void Add(Component component) => Components.Add(component);
    public T SceneAs<T>() where T : Scene => (T)Scene;
    public void RemoveSelf() => Scene.Entities.Remove(this);
    /// <summary>
    /// Components are not updated here, unlike Monocle's Entity.Update, which updates each active
    /// component.
    /// </summary>
    public virtual void Update() { }
}

public class Hitbox(float width, float height, float x = 0f, float y = 0f) {
    public float Width = width, Height = height;
    public Vector2 Position = new(x, y);
}

public class Scene {
    public List<Entity> Entities = new();
    private int frames;

    public void Add(Entity entity) {
        // The entity joins the list at once, whereas Monocle queues it until the scene's lists are
        // updated.
        Entities.Add(entity);
        entity.Scene = this;
    }

    public void Update() {
        frames++;
        Array.ForEach(Entities.ToArray(), entity => entity.Update());
    }

    public bool OnInterval(float interval) => frames % (int)(interval * 60f) == 0;
}

public class StateMachine {
    private readonly (Func<int> update, Func<IEnumerator> coroutine, Action begin, Action end)[] callbacks = new (Func<int>, Func<IEnumerator>, Action, Action)[3];
    private IEnumerator coroutine;
    private int state;

    public int State {
        get => state;
        set {
            callbacks[state].end?.Invoke();
            state = value;
            callbacks[state].begin?.Invoke();
            coroutine = callbacks[state].coroutine?.Invoke();
        }
    }

    public void SetCallbacks(int state, Func<int> onUpdate, Func<IEnumerator> coroutine, Action begin, Action end) => callbacks[state] = (onUpdate, coroutine, begin, end);

    public void Update() {
        coroutine?.MoveNext();
        int next = callbacks[state].update?.Invoke() ?? state;
        if (next != state) {
            State = next;
        }
    }
}

public class Sprite : Component { }

public class SpriteBank(string xmlPath) {
    private readonly XElement sprites = XDocument.Load(xmlPath).Root;
    public Sprite Create(string id) => sprites.Element(id) != null ? new() : throw new KeyNotFoundException(id);
}
