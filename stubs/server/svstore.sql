-- The SOAP stand-in's version store (QuaveTro's SV*, table SVFileTable) as the data set ships it: the files of the
-- demo user's strategy "Moving average cross" (gdts_strategy in data.sql), committed under user\GUID\ as the Studio's
-- 提交 commits a strategy folder. Run with schema.sql and data.sql when the web service first opens its database; a path already in the store is left as it is.
INSERT INTO SVFileTable (Revision, Path, IsFolder, Content, Message, CommitTime)
  SELECT (SELECT ifnull(max(Revision), 0) + 1 FROM SVFileTable), 'demo/db5f48ecde164902997deb77029d9e3b/MovingAverageCross.gds', 0,
  CAST('<?xml version="1.0" encoding="utf-8"?>
<DtsProject>
  <Strategy>
    <Name>Moving average cross</Name>
    <GUID>db5f48ecde164902997deb77029d9e3b</GUID>
    <CurrentVersion>1.0.0102</CurrentVersion>
    <StrategyKind>1</StrategyKind>
    <Description>Long while the fast average of the closes is above the slow one</Description>
    <Author>demo</Author>
    <XMLFile>MovingAverageCross.xml</XMLFile>
    <LuaFile>MovingAverageCross.lua</LuaFile>
    <Image />
    <HtmlURL />
    <RequriedModels />
    <HtmlList />
    <MFileList />
    <RFileList />
    <VersionHistory>
      <Version CreateTime="2024.01.02" Ver="1.0.0102">
        <Description>Moving average cross</Description>
        <TestReport />
        <ScreenShotPath />
      </Version>
    </VersionHistory>
  </Strategy>
</DtsProject>
' AS BLOB), 'Moving average cross', '2024-01-02 09:00:00'
  WHERE NOT EXISTS (SELECT 1 FROM SVFileTable WHERE Path = 'demo/db5f48ecde164902997deb77029d9e3b/MovingAverageCross.gds');
INSERT INTO SVFileTable (Revision, Path, IsFolder, Content, Message, CommitTime)
  SELECT (SELECT ifnull(max(Revision), 0) + 1 FROM SVFileTable), 'demo/db5f48ecde164902997deb77029d9e3b/MovingAverageCross.lua', 0,
  CAST('-- Moving average cross: long (1) while the fast average of the closes is above the slow one, else flat (0).
local fast, slow = 5, 20

local function average(closes, last, n)
  local sum = 0
  for i = last - n + 1, last do sum = sum + closes[i] end
  return sum / n
end

-- The position at each bar from the slow average''s first bar on.
function Signals(closes)
  local signals = {}
  for i = slow, #closes do
    signals[i] = average(closes, i, fast) > average(closes, i, slow) and 1 or 0
  end
  return signals
end

function main()
end
' AS BLOB), 'Moving average cross', '2024-01-02 09:00:00'
  WHERE NOT EXISTS (SELECT 1 FROM SVFileTable WHERE Path = 'demo/db5f48ecde164902997deb77029d9e3b/MovingAverageCross.lua');
INSERT INTO SVFileTable (Revision, Path, IsFolder, Content, Message, CommitTime)
  SELECT (SELECT ifnull(max(Revision), 0) + 1 FROM SVFileTable), 'demo/db5f48ecde164902997deb77029d9e3b/MovingAverageCross.xml', 0,
  CAST('<?xml version="1.0" encoding="utf-8"?>
<allWorkSpace>
  <workSpace>
    <WORKSPACEID>WS1</WORKSPACEID>
    <splitterWndFrames></splitterWndFrames>
  </workSpace>
</allWorkSpace>
' AS BLOB), 'Moving average cross', '2024-01-02 09:00:00'
  WHERE NOT EXISTS (SELECT 1 FROM SVFileTable WHERE Path = 'demo/db5f48ecde164902997deb77029d9e3b/MovingAverageCross.xml');
