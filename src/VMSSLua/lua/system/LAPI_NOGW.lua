-- LAPI_NOGW: the strategy API that every Lua VM loads at start when it runs without the
-- market-data gateway. The host registers the functions a strategy calls (_SendToUI,
-- _SendToUIWithCond, _SendToUIScript, _DealInEvent, _RegistOutEvent, _ControlSS,
-- _RegisterTimerByName, _StopTimerByName, _WriteAplLog, _GetStrategyGUID, _GetStrategyInfo,
-- _GetStrategyConfigDataPath, _QuerySMData, _PublishEvent, _SetPublishEventHandler, _SwapMemory);
-- this module holds what the host hands in after loading it.

-- the strategy monitor's main window handle, a number
__gMainFormHandle = __gMainFormHandle or 0

function _SetMainFormHandle(handle)
    __gMainFormHandle = handle
end
