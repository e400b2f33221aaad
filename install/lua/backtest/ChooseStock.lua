-- The backtest's stock chooser: sends the stocks to choose from, one column a field, as out-event
-- Quotes.
_SendToUI("Quotes", {
  Code = {"600000", "600036"},
  Name = {"PFYH", "ZSYH"},
  Price = {10.5, 35.2},
})

-- In-event AddStock: a stock chosen on the monitor joins the list.
function AddStock(stock)
  _SendToUI("Quotes", {Code = {stock.Code}, Name = {stock.Name}, Price = {tonumber(stock.Price)}})
end
