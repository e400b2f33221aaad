-- dp_Async: the data proxy (dp) of a strategy VM. The host calls dp.Destroy() before it closes
-- the VM; the data requests it would cancel go through the gateway's host functions, and a VM
-- without them has none left.
dp = dp or {}

function dp.Destroy()
end
