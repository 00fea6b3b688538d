// Stand-in for SLua's LuaState: one Lua 5.4 state (KeraLua), with the object cache, the per-type
// metatables the bindings build, and the script loader.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using KeraLua;
using UnityEngine;

namespace SLua
{
	public class LuaState : IDisposable
	{
		public delegate byte[] LoaderDelegate(string fn, ref string absoluteFn);

		public LoaderDelegate loaderDelegate;

		static LuaState mainState;
		static Dictionary<IntPtr, LuaState> statemap = new Dictionary<IntPtr, LuaState>();

		internal KeraLua.Lua L;
		IntPtr handle;
		int sluaRef;
		int defaultMetaRef;
		List<object> objects = new List<object>();
		Stack<int> freeSlots = new Stack<int>();
		Dictionary<Type, int> typeMetaRefs = new Dictionary<Type, int>();
		List<KeraLua.LuaFunction> keepAlive = new List<KeraLua.LuaFunction>();
		internal Dictionary<KeyValuePair<Type, IntPtr>, Delegate> delegateCache = new Dictionary<KeyValuePair<Type, IntPtr>, Delegate>();
		TypeReg current;

		class TypeReg
		{
			public string name;
			public Dictionary<string, LuaCSFunction> methods = new Dictionary<string, LuaCSFunction>();
			public Dictionary<string, LuaCSFunction> smethods = new Dictionary<string, LuaCSFunction>();
			public Dictionary<string, LuaCSFunction> getters = new Dictionary<string, LuaCSFunction>();
			public Dictionary<string, LuaCSFunction> setters = new Dictionary<string, LuaCSFunction>();
			public Dictionary<string, LuaCSFunction> sgetters = new Dictionary<string, LuaCSFunction>();
			public Dictionary<string, LuaCSFunction> ssetters = new Dictionary<string, LuaCSFunction>();
		}

		const string bootstrap = @"
local gc, eq, tostr, load = ...
local slua = {}
local function check(ok, ...)
	if ok then return ... end
	error((...), 2)
end
local function wrap(f)
	return function(...) return check(f(...)) end
end
local function newmeta(name, parent)
	return { __slua = true, __name = name, __parent = parent, __methods = {}, __getters = {}, __setters = {},
		__gc = gc, __eq = eq, __tostring = tostr }
end
function slua.default()
	local mt = newmeta('System.Object', nil)
	mt.__index = function(self, k) return nil end
	return mt
end
function slua.define(name, ctor, methods, getters, setters, smethods, sgetters, ssetters, parent)
	local mt = newmeta(name, parent)
	for k, f in pairs(methods) do mt.__methods[k] = wrap(f) end
	mt.__getters = getters
	mt.__setters = setters
	mt.__index = function(self, k)
		local m = mt
		while m do
			local f = m.__methods[k]
			if f ~= nil then return f end
			local g = m.__getters[k]
			if g ~= nil then return check(g(self)) end
			m = m.__parent
		end
		return nil
	end
	mt.__newindex = function(self, k, v)
		local m = mt
		while m do
			local s = m.__setters[k]
			if s ~= nil then check(s(self, v)) return end
			m = m.__parent
		end
		error('field ' .. tostring(k) .. ' of ' .. name .. ' can not be set', 2)
	end
	local cls = {}
	for k, f in pairs(smethods) do cls[k] = wrap(f) end
	local cmt = {}
	cmt.__index = function(t, k)
		local g = sgetters[k]
		if g ~= nil then return check(g(t)) end
		local f = mt.__methods[k]
		if f ~= nil then return f end
		if parent ~= nil and parent.__class ~= nil then return parent.__class[k] end
		return nil
	end
	cmt.__newindex = function(t, k, v)
		local s = ssetters[k]
		if s ~= nil then check(s(t, v)) return end
		rawset(t, k, v)
	end
	if ctor ~= nil then
		cmt.__call = function(t, ...) return check(ctor(t, ...)) end
	end
	setmetatable(cls, cmt)
	mt.__class = cls
	local t = _G
	local parts = {}
	for part in string.gmatch(name, '[^%.]+') do parts[#parts + 1] = part end
	for i = 1, #parts - 1 do
		local n = t[parts[i]]
		if n == nil then n = {} t[parts[i]] = n end
		t = n
	end
	local old = rawget(t, parts[#parts])
	if type(old) == 'table' then
		for k, v in pairs(old) do
			if rawget(cls, k) == nil then rawset(cls, k, v) end
		end
	end
	t[parts[#parts]] = cls
	return mt
end
table.insert(package.searchers, 2, function(name)
	local ok, f, abs = load(name)
	if ok == nil then return '\n\tno script ' .. name .. ' from the loader' end
	if not ok then error(f, 0) end
	return f, abs
end)
return slua
";

		public LuaState()
		{
			L = new Lua(true);
			L.Encoding = Encoding.UTF8;
			handle = L.Handle;
			statemap[handle] = this;
			if (mainState == null)
			{
				mainState = this;
				AppDomain.CurrentDomain.ProcessExit += closeAtQuit;
			}

			if (L.LoadString(bootstrap, "slua") != LuaStatus.OK)
			{
				throw new LuaException(L.ToString(-1, false));
			}
			pushFunction(L, objectGC);
			pushFunction(L, objectEq);
			pushFunction(L, objectToString);
			pushFunction(L, scriptLoad);
			if (L.PCall(4, 1, 0) != LuaStatus.OK)
			{
				throw new LuaException(L.ToString(-1, false));
			}
			sluaRef = L.Ref(LuaRegistry.Index);

			L.RawGetInteger(LuaRegistry.Index, sluaRef);
			L.GetField(-1, "default");
			L.Remove(-2);
			L.Call(0, 1);
			defaultMetaRef = L.Ref(LuaRegistry.Index);
		}

		// The application's end closes the main state while its callbacks still live; finalised undisposed,
		// the state's __gc calls back into delegates already collected.
		static void closeAtQuit(object sender, EventArgs e)
		{
			AppDomain.CurrentDomain.ProcessExit -= closeAtQuit;
			if (mainState != null)
			{
				mainState.Dispose();
			}
		}

		public static LuaState main
		{
			get { return mainState; }
		}

		internal static LuaState get(IntPtr l)
		{
			LuaState s;
			if (statemap.TryGetValue(l, out s))
			{
				return s;
			}
			Lua t = Lua.FromIntPtr(l);
			Lua m = t.MainThread ?? t;
			if (statemap.TryGetValue(m.Handle, out s))
			{
				return s;
			}
			throw new LuaException("no LuaState for this lua_State");
		}

		public void Dispose()
		{
			if (L == null)
			{
				return;
			}
			L.Close();
			statemap.Remove(handle);
			L = null;
			if (mainState == this)
			{
				mainState = null;
				AppDomain.CurrentDomain.ProcessExit -= closeAtQuit;
			}
		}

		internal void pushFunction(Lua lua, LuaCSFunction fn)
		{
			KeraLua.LuaFunction kf = new KeraLua.LuaFunction(fn);
			keepAlive.Add(kf);
			lua.PushCFunction(kf);
		}

		public object doFile(string fn)
		{
			string absoluteFn = fn;
			byte[] bytes = loadFile(fn, ref absoluteFn);
			if (bytes == null)
			{
				UnityEngine.Debug.LogError("Can't find " + fn);
				return null;
			}
			return doBuffer(bytes, "@" + absoluteFn);
		}

		object doBuffer(byte[] bytes, string chunkName)
		{
			int top = L.GetTop();
			L.GetGlobal("debug");
			L.GetField(-1, "traceback");
			L.Remove(-2);
			int errfunc = L.GetTop();
			if (L.LoadBuffer(bytes, chunkName) == LuaStatus.OK && L.PCall(0, -1, errfunc) == LuaStatus.OK)
			{
				object ret = collectResults(L, errfunc + 1);
				L.SetTop(top);
				return ret;
			}
			string err = L.ToString(-1, false);
			L.SetTop(top);
			UnityEngine.Debug.LogError(err);
			return null;
		}

		byte[] loadFile(string fn, ref string absoluteFn)
		{
			if (loaderDelegate != null)
			{
				byte[] bytes = loaderDelegate(fn, ref absoluteFn);
				if (bytes != null)
				{
					return bytes;
				}
			}
			// Unlike SLua, a null from loaderDelegate falls through to reading fn from disk as
			// given; SLua falls back only when no delegate is set, and then loads the dotted name
			// as a path with Resources.Load.
			if (File.Exists(fn))
			{
				absoluteFn = fn;
				return File.ReadAllBytes(fn);
			}
			return null;
		}

		public object this[string path]
		{
			get
			{
				string[] keys = path.Split('.');
				L.GetGlobal(keys[0]);
				for (int i = 1; i < keys.Length; i++)
				{
					if (!L.IsTable(-1) && !L.IsUserData(-1))
					{
						L.Pop(1);
						return null;
					}
					L.GetField(-1, keys[i]);
					L.Remove(-2);
				}
				object o = toObject(L, -1);
				L.Pop(1);
				return o;
			}
			set
			{
				string[] keys = path.Split('.');
				if (keys.Length == 1)
				{
					pushVar(L, value);
					L.SetGlobal(keys[0]);
					return;
				}
				L.GetGlobal(keys[0]);
				for (int i = 1; i < keys.Length - 1; i++)
				{
					if (!L.IsTable(-1) && !L.IsUserData(-1))
					{
						L.Pop(1);
						throw new LuaException("no table at " + path);
					}
					L.GetField(-1, keys[i]);
					L.Remove(-2);
				}
				pushVar(L, value);
				L.SetField(-2, keys[keys.Length - 1]);
				L.Pop(1);
			}
		}

		public LuaFunction getFunction(string key)
		{
			return this[key] as LuaFunction;
		}

		// script searcher for require: (true, chunk, name), (false, message) or nil when not found
		int scriptLoad(IntPtr l)
		{
			Lua lua = Lua.FromIntPtr(l);
			try
			{
				string name = lua.ToString(1, false);
				string fn = name.Replace('.', '/');
				string absoluteFn = fn;
				byte[] bytes = loadFile(fn, ref absoluteFn);
				if (bytes == null)
				{
					lua.PushNil();
					return 1;
				}
				if (lua.LoadBuffer(bytes, "@" + absoluteFn) != LuaStatus.OK)
				{
					lua.PushBoolean(false);
					lua.Insert(-2);
					return 2;
				}
				lua.PushBoolean(true);
				lua.Insert(-2);
				lua.PushString(absoluteFn);
				return 3;
			}
			catch (Exception e)
			{
				lua.PushBoolean(false);
				lua.PushString(e.ToString());
				return 2;
			}
		}

		// object cache: a userdata holds a slot number into objects

		internal void pushObject(Lua lua, object o)
		{
			int slot;
			if (freeSlots.Count > 0)
			{
				slot = freeSlots.Pop();
				objects[slot] = o;
			}
			else
			{
				slot = objects.Count;
				objects.Add(o);
			}
			IntPtr block = lua.NewUserData(sizeof(int));
			Marshal.WriteInt32(block, slot);
			lua.RawGetInteger(LuaRegistry.Index, metaRefFor(o.GetType()));
			lua.SetMetaTable(-2);
		}

		int metaRefFor(Type t)
		{
			for (Type x = t; x != null; x = x.BaseType)
			{
				int r;
				if (typeMetaRefs.TryGetValue(x, out r))
				{
					return r;
				}
			}
			return defaultMetaRef;
		}

		internal bool isObject(Lua lua, int p)
		{
			if (lua.Type(p) != LuaType.UserData)
			{
				return false;
			}
			if (lua.GetMetaField(p, "__slua") == LuaType.Nil)
			{
				return false;
			}
			lua.Pop(1);
			return true;
		}

		internal object objectAt(Lua lua, int p)
		{
			int slot = Marshal.ReadInt32(lua.ToUserData(p));
			return objects[slot];
		}

		int objectGC(IntPtr l)
		{
			try
			{
				Lua lua = Lua.FromIntPtr(l);
				int slot = Marshal.ReadInt32(lua.ToUserData(1));
				objects[slot] = null;
				freeSlots.Push(slot);
			}
			catch (Exception)
			{
			}
			return 0;
		}

		int objectEq(IntPtr l)
		{
			try
			{
				Lua lua = Lua.FromIntPtr(l);
				bool same = isObject(lua, 1) && isObject(lua, 2) && Equals(objectAt(lua, 1), objectAt(lua, 2));
				lua.PushBoolean(same);
			}
			catch (Exception)
			{
				Lua.FromIntPtr(l).PushBoolean(false);
			}
			return 1;
		}

		int objectToString(IntPtr l)
		{
			try
			{
				Lua lua = Lua.FromIntPtr(l);
				object o = objectAt(lua, 1);
				lua.PushString(o == null ? "null" : o.ToString());
			}
			catch (Exception e)
			{
				Lua.FromIntPtr(l).PushString(e.Message);
			}
			return 1;
		}

		// type registration, driven by LuaObject.getTypeTable/addMember/createTypeMetatable

		internal void beginType(string name)
		{
			current = new TypeReg();
			current.name = name;
		}

		internal void addMethod(string name, LuaCSFunction fn, bool isStatic)
		{
			if (isStatic)
			{
				current.smethods[name] = fn;
			}
			else
			{
				current.methods[name] = fn;
			}
		}

		internal void addProperty(string name, LuaCSFunction get, LuaCSFunction set, bool instance)
		{
			if (get != null)
			{
				(instance ? current.getters : current.sgetters)[name] = get;
			}
			if (set != null)
			{
				(instance ? current.setters : current.ssetters)[name] = set;
			}
		}

		internal void endType(LuaCSFunction con, Type self, Type parent)
		{
			TypeReg reg = current;
			current = null;
			L.RawGetInteger(LuaRegistry.Index, sluaRef);
			L.GetField(-1, "define");
			L.Remove(-2);
			L.PushString(reg.name);
			if (con != null)
			{
				pushFunction(L, con);
			}
			else
			{
				L.PushNil();
			}
			pushTable(reg.methods);
			pushTable(reg.getters);
			pushTable(reg.setters);
			pushTable(reg.smethods);
			pushTable(reg.sgetters);
			pushTable(reg.ssetters);
			int parentRef = parent == null ? defaultMetaRef : metaRefFor(parent);
			if (parentRef != defaultMetaRef)
			{
				L.RawGetInteger(LuaRegistry.Index, parentRef);
			}
			else
			{
				L.PushNil();
			}
			if (L.PCall(9, 1, 0) != LuaStatus.OK)
			{
				string err = L.ToString(-1, false);
				L.Pop(1);
				throw new LuaException(err);
			}
			typeMetaRefs[self] = L.Ref(LuaRegistry.Index);
		}

		void pushTable(Dictionary<string, LuaCSFunction> fns)
		{
			L.CreateTable(0, fns.Count);
			foreach (KeyValuePair<string, LuaCSFunction> kv in fns)
			{
				pushFunction(L, kv.Value);
				L.SetField(-2, kv.Key);
			}
		}

		// values

		internal object toObject(Lua lua, int p)
		{
			switch (lua.Type(p))
			{
				case LuaType.None:
				case LuaType.Nil:
					return null;
				case LuaType.Boolean:
					return lua.ToBoolean(p);
				case LuaType.Number:
					return lua.ToNumber(p);
				case LuaType.String:
					return lua.ToString(p, false);
				case LuaType.UserData:
					if (isObject(lua, p))
					{
						return objectAt(lua, p);
					}
					return lua.ToUserData(p);
				case LuaType.LightUserData:
					return lua.ToUserData(p);
				case LuaType.Function:
					lua.PushCopy(p);
					return new LuaFunction(this, lua.Ref(LuaRegistry.Index));
				case LuaType.Table:
					lua.PushCopy(p);
					return new LuaTable(this, lua.Ref(LuaRegistry.Index));
			}
			return null;
		}

		internal object collectResults(Lua lua, int from)
		{
			int n = lua.GetTop() - from + 1;
			if (n <= 0)
			{
				return null;
			}
			if (n == 1)
			{
				return toObject(lua, from);
			}
			object[] ret = new object[n];
			for (int i = 0; i < n; i++)
			{
				ret[i] = toObject(lua, from + i);
			}
			return ret;
		}

		internal void pushVar(Lua lua, object o)
		{
			if (o == null)
			{
				lua.PushNil();
				return;
			}
			Type t = o.GetType();
			if (t.IsEnum)
			{
				lua.PushInteger(Convert.ToInt64(o));
			}
			else if (o is bool)
			{
				lua.PushBoolean((bool)o);
			}
			else if (o is string)
			{
				lua.PushString((string)o);
			}
			else if (o is int || o is long || o is short || o is byte || o is sbyte || o is ushort || o is uint)
			{
				lua.PushInteger(Convert.ToInt64(o));
			}
			else if (o is ulong)
			{
				lua.PushInteger((long)(ulong)o);
			}
			else if (o is float || o is double || o is decimal)
			{
				lua.PushNumber(Convert.ToDouble(o));
			}
			else if (o is LuaVar)
			{
				((LuaVar)o).push(lua);
			}
			else if (o is Array)
			{
				pushArray(lua, (Array)o);
			}
			else if (o is Vector2)
			{
				Vector2 v = (Vector2)o;
				pushFields(lua, "x", v.x, "y", v.y);
			}
			else if (o is Quaternion)
			{
				Quaternion q = (Quaternion)o;
				pushFields(lua, "x", q.x, "y", q.y, "z", q.z, "w", q.w);
			}
			else if (o is Color)
			{
				Color c = (Color)o;
				pushFields(lua, "r", c.r, "g", c.g, "b", c.b, "a", c.a);
			}
			else
			{
				pushObject(lua, o);
			}
		}

		// a table of named numbers: pushFields(lua, "x", 1f, "y", 2f) gives {x = 1, y = 2}
		static void pushFields(Lua lua, params object[] fields)
		{
			lua.CreateTable(0, fields.Length / 2);
			for (int i = 0; i < fields.Length; i += 2)
			{
				lua.PushNumber((float)fields[i + 1]);
				lua.SetField(-2, (string)fields[i]);
			}
		}

		// reads the named numbers of a table (or fails when p is no table)
		internal static bool readFields(Lua lua, int p, string[] names, float[] values)
		{
			if (lua.Type(p) != LuaType.Table)
			{
				return false;
			}
			int t = lua.AbsIndex(p);
			for (int i = 0; i < names.Length; i++)
			{
				lua.GetField(t, names[i]);
				values[i] = lua.IsNumber(-1) ? (float)lua.ToNumber(-1) : 0f;
				lua.Pop(1);
			}
			return true;
		}

		internal void pushArray(Lua lua, Array a)
		{
			lua.CreateTable(a.Length, 0);
			for (int i = 0; i < a.Length; i++)
			{
				pushVar(lua, a.GetValue(i));
				lua.RawSetInteger(-2, i + 1);
			}
		}
	}
}
