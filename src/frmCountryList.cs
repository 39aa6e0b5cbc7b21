/*
 * Lists each country from CountryList.LoadCountries in one row with its name, continent and
 * prefixes joined by spaces. The countries are loaded again each time the window is constructed.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZalleDor
{
    public class frmCountryList : Form
    {
        private ListView lvCountries = new ListView();

        public frmCountryList()
        {
            InitializeComponent();
            CountryList.LoadCountries();
            foreach (CountryRecord country in CountryList.Countries)
                lvCountries.Items.Add(new ListViewItem(new string[] { country.Name, country.Continent, string.Join(" ", country.Prefixes) }));
        }

        private void InitializeComponent()
        {
            lvCountries.Columns.Add("Country", 180);
            lvCountries.Columns.Add("Cont", 50);
            lvCountries.Columns.Add("Prefixes", 300);
            lvCountries.Dock = DockStyle.Fill;
            lvCountries.FullRowSelect = true;
            lvCountries.View = View.Details;
            lvCountries.Name = "lvCountries";
            this.ClientSize = new Size(560, 500);
            this.Controls.Add(lvCountries);
            this.Name = "frmCountryList";
            this.Text = "Country List";
        }
    }
}
