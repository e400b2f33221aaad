-- The backtest's stock chooser: sends the stocks to choose from, one column a field, as out-event
-- Quotes.
_SendToUI("Quotes", {
  Code = {"600000", "600036"},
  Name = {"PFYH", "ZSYH"},
  Price = {10.5, 35.2},
})
