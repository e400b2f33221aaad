-- LAPI: the strategy API that every Lua VM loads at start with the market-data gateway. The
-- gateway's data arrive through the host's own functions (_RegisterData, _StartPrice, ...), so
-- the rest is the API without the gateway.
require("LAPI_NOGW")
