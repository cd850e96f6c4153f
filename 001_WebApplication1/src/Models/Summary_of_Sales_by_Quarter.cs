/*
 * Row of an order ID with a shipped date and subtotal, both nullable.
 */
using System;

namespace WebApplication1.Models
{
    public class Summary_of_Sales_by_Quarter
    {
        public Nullable<System.DateTime> ShippedDate { get; set; }
        public int OrderID { get; set; }
        public Nullable<decimal> Subtotal { get; set; }
    }
}
