/*
 * Parameterless notification callback that carries no data, so handlers must fetch any state
 * elsewhere.
 */
namespace LuaFrameWork.LocalLuaVM
{
    public delegate void ProxyRootCreatedDelegate();
}
