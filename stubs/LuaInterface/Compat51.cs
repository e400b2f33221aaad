// Part of the LuaInterface stand-in: the Lua 5.1 functions that the project's scripts call and
// that NLua's Lua 5.4 no longer has, written in Lua on top of 5.4's own library.
namespace LuaInterface
{
    internal static class Compat51
    {
        /// <summary>
        /// Unlike Lua 5.1, module replaces a non-table global on its path with a new table instead
        /// of raising a name conflict, and setfenv changes nothing for a function with no _ENV
        /// upvalue.
        /// </summary>
        public const string Script = @"
unpack = unpack or table.unpack
loadstring = loadstring or load
table.getn = table.getn or function(t) return #t end
table.maxn = table.maxn or function(t)
  local n = 0
  for k in pairs(t) do
    if type(k) == 'number' and k > n then n = k end
  end
  return n
end
math.pow = math.pow or function(x, y) return x ^ y end
math.mod = math.mod or math.fmod
math.log10 = math.log10 or function(x) return math.log(x, 10) end
string.gfind = string.gfind or string.gmatch

local function envindex(f)
  local i = 1
  while true do
    local name = debug.getupvalue(f, i)
    if name == '_ENV' then return i end
    if name == nil then return nil end
    i = i + 1
  end
end

local function tofunction(f)
  if type(f) == 'number' then
    return f > 0 and debug.getinfo(f + 2, 'f').func or nil
  end
  return f
end

getfenv = getfenv or function(f)
  f = tofunction(f or 1)
  local i = f and envindex(f)
  if not i then return _G end
  local _, env = debug.getupvalue(f, i)
  return env
end

setfenv = setfenv or function(f, t)
  f = tofunction(f)
  local i = f and envindex(f)
  if i then
    debug.upvaluejoin(f, i, function() return t end, 1)
  end
  return f
end

module = module or function(name, ...)
  local m = package.loaded[name]
  if type(m) ~= 'table' then
    m = _G
    for part in string.gmatch(name, '[^%.]+') do
      m[part] = type(m[part]) == 'table' and m[part] or {}
      m = m[part]
    end
    package.loaded[name] = m
  end
  m._NAME = name
  m._M = m
  m._PACKAGE = string.match(name, '^(.*%.)') or ''
  for _, option in ipairs({...}) do option(m) end
  setfenv(2, m)
  return m
end

package.seeall = package.seeall or function(m)
  setmetatable(m, { __index = _G })
end

-- The project builds package.path with Windows separators; where the separator is '/', require
-- also looks the module up with them turned round.
if package.config:sub(1, 1) == '/' then
  table.insert(package.searchers, 2, function(name)
    local file, err = package.searchpath(name, (package.path:gsub('\\', '/')))
    if not file then return err end
    return assert(loadfile(file)), file
  end)
end
";
    }
}
