namespace renrolix.Models
{
    public class CloudPartition
    {
        public byte Code { get; set; }
        public string Name { get; set; }
        public byte StateId { get; set; }
        public byte Flag { get; set; }
    }
}
